/*
 * Reply envelope pairing an integer code with a typed result.
 */
namespace melbetro
{
    public class TeldanexMsgBeanRp<T>
    {
        public int code;
        public T result;
    }
}
