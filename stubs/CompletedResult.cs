// Part of the stand-ins for the Xbox services (see GamerServices.cs and Storage.cs): the IAsyncResult of an
// operation that is over as soon as it begins, since nothing here waits on a console, a user or a device.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework
{
    sealed class CompletedResult : IAsyncResult
    {
        readonly ManualResetEvent done = new ManualResetEvent(true);

        public CompletedResult(object value, AsyncCallback callback, object state)
        {
            Value = value;
            AsyncState = state;
            if (callback != null) callback(this);
        }

        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return done; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }
}
