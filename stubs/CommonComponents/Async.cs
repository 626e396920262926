// Stand-in for the platform's CommonComponents.Utils.Async: runs DoWork on a pool thread and
// raises Complete or Failed on the thread that started the worker (the UI thread in a window).
using System;
using System.Threading;

namespace CommonComponents.Utils.Async
{
    public class AsyncOperationEventArgs<TResult, TParam> : EventArgs
    {
        public AsyncOperationEventArgs(TParam parameter)
        {
            Parameter = parameter;
        }

        public TParam Parameter { get; }
        public TResult Result { get; set; }
    }

    public class AsyncOperationCompletedEventArgs<TResult> : EventArgs
    {
        public AsyncOperationCompletedEventArgs(TResult result)
        {
            Result = result;
        }

        public TResult Result { get; }
    }

    public class AsyncOperationFailedEventArgs : EventArgs
    {
    }

    public class AsyncWorker<TResult, TParam>
    {
        private readonly TParam parameter;

        public AsyncWorker(TParam parameter)
        {
            this.parameter = parameter;
        }

        public event EventHandler<AsyncOperationEventArgs<TResult, TParam>> DoWork;
        public event EventHandler<AsyncOperationCompletedEventArgs<TResult>> Complete;
        public event EventHandler<AsyncOperationFailedEventArgs> Failed;

        public void Start()
        {
            var context = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var args = new AsyncOperationEventArgs<TResult, TParam>(parameter);
                try
                {
                    DoWork?.Invoke(this, args);
                }
                catch (Exception)
                {
                    context.Post(__ => Failed?.Invoke(this, new AsyncOperationFailedEventArgs()), null);
                    return;
                }
                context.Post(__ => Complete?.Invoke(this, new AsyncOperationCompletedEventArgs<TResult>(args.Result)), null);
            });
        }
    }
}
