using System;
using System.Threading;
using System.Windows.Forms;
using Worker.Delegates;
using Worker.Events;

namespace Worker.Events
{
    /// <summary>
    /// What a finished piece of work left: its exception, or null when it ran through.
    /// </summary>
    public class CallbackEvent : EventArgs
    {
        public CallbackEvent(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}

namespace Worker.Delegates
{
    public delegate void CallbackDelagate(CallbackEvent e);
}

namespace Worker
{
    public static class CommandExecute
    {
        /// <summary>
        /// Runs work with args on another thread, then calls callback there with what it left.
        /// </summary>
        public static void Execute(Delegate work, CallbackDelagate callback, object[] args)
        {
            Thread thread = new Thread(delegate ()
            {
                Exception error = null;
                try
                {
                    work.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    error = ex.InnerException;
                }
                if (callback != null)
                {
                    callback(new CallbackEvent(error));
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }

    public static class MessageNotifier
    {
        /// <summary>
        /// Runs the delegate with args on the main frame's UI thread, without waiting for it.
        /// </summary>
        public static void CreateMessage(Control mainframe, Delegate message, object[] args)
        {
            mainframe.BeginInvoke(message, args);
        }
    }
}
