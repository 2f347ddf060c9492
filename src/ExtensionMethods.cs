// http://stackoverflow.com/questions/502320/deep-cloning-objects
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MiniPomo
{
  public static class ExtensionMethods
  {
    // Deep clone
    public static T DeepClone<T>(this T a)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Serialize(stream, a);
        // Rewinds so Deserialize reads from the start of the bytes just written.
        stream.Position = 0;
        return (T)formatter.Deserialize(stream);
      }
    }
  }
}
