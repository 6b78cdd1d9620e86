// Stand-in for OpenNETCF.IoC.DataEventArgs<T>: event arguments carrying one value.
using System;

namespace OpenNETCF.IoC
{
    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
