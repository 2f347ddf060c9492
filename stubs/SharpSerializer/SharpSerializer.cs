// Stand-in for SharpSerializer.dll (Polenter.Serialization), which no package registry serves:
// writes an object's public properties, with their types, to a file and reads them back, handed
// on to Newtonsoft.Json. Properties marked [ExcludeFromSerialization] are left out.
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Polenter.Serialization
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ExcludeFromSerializationAttribute : Attribute
    {
    }

    public class SharpSerializer
    {
        private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            ContractResolver = new ExcludingResolver()
        };

        public SharpSerializer(bool binarySerialization)
        {
        }

        public void Serialize(object data, string filename)
        {
            File.WriteAllText(filename, JsonConvert.SerializeObject(data, _settings));
        }

        public object Deserialize(string filename)
        {
            return JsonConvert.DeserializeObject(File.ReadAllText(filename), _settings);
        }

        private class ExcludingResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (member.GetCustomAttribute<ExcludeFromSerializationAttribute>() != null)
                    property.Ignored = true;
                return property;
            }
        }
    }
}
