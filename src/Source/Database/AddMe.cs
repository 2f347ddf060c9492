/*
 * Wraps an object with an AddIt flag: the parameterless constructor creates a new T and sets the
 * flag true, while the other constructor wraps a given instance with the flag false.
 */
namespace MiniPomo.Source.Database
{
    public class AddMe<T> where T : new()
    {
        private readonly T _me;

        public AddMe(T me)
        {
            _me = me;
            AddIt = false;
        }

        public AddMe()
        {
            _me = new T();
            AddIt = true;
        }

        public T Obj
        {
            get { return _me; }
        }

        public bool AddIt;
    }
}
