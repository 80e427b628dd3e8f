/*
 * Generic holder pairing a name with a typed argument; both are virtual read-write properties that
 * subclasses may override.
 */
namespace PELDALIA.Common.Utils
{
    public class WorkerArgs<T>
    {
        private string _name;
        private T _args;

        public WorkerArgs(string name, T args)
        {
            _name = name;
            _args = args;
        }

        public virtual string Name { get { return _name; } set { _name = value; } }
        public virtual T Args { get { return _args; } set { _args = value; } }
    }
}
