/*
 * Opens a write-only named pipe, waits for one client, then sends queued text lines to it from a
 * background task. Callers enqueue with AddToQueue once Create has returned true; the sender
 * writes lines in FIFO order and sleeps 100 ms whenever the queue is empty. StopCommunication
 * clears the running flag, waits for the sender to drain what remains, then closes writer and
 * pipe.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace DrariVia
{
    public class Server
    {
        private static bool running = true;
        private static StreamWriter writer;
        private static NamedPipeServerStream server;
        private static Queue<string> messageQueue;
        private static Task sender;

        #region Create Method
        public static bool Create(string pipeName, int timeout)
        {
            running = true;
            server = new NamedPipeServerStream(pipeName, PipeDirection.Out);

            PipeSecurity pipeSecurity = new PipeSecurity();
            pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));

            messageQueue = new Queue<string>();

            Task connection = server.WaitForConnectionAsync();
            int count = 0;

            while (connection.Status != TaskStatus.RanToCompletion) {
                Task.Delay(100).Wait();
                // With timeout 500 the limit is 5, so the sixth check, about 0.6 seconds in, gives
                // up and returns false before any writer exists.
                if (count++ == timeout / 100) {
                    Console.WriteLine("No clients connected");
                    return false;
                }
            }

            writer = new StreamWriter(server);

            StartCommunication();

            return true;
        }
        #endregion

        #region AddToQueue Method
        public static void AddToQueue(string message)
        {
            lock (messageQueue)
            {
                messageQueue.Enqueue(message);
            }
        }
        #endregion

        #region StartCommunication Method
        private static void StartCommunication()
        {
            sender = Task.Run(() => {
                // Keeps looping after running is cleared until the queue is empty, which is what
                // lets StopCommunication send pending lines.
                while (running || messageQueue.Count > 0)
                {
                    if (messageQueue.Count > 0)
                    {
                        string message = null;
                        lock (messageQueue)
                        {
                            message = messageQueue.Dequeue();
                        }
                        writer.WriteLine(message);
                        // Flushing after each line makes it reach the client at once rather than
                        // when the buffer fills.
                        writer.Flush();
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            });
        }
        #endregion

        #region StopCommunication Method
        public static void StopCommunication()
        {
            Console.WriteLine("Stopping communication on namedpipe server.");

            running = false;
            // Waits until the sender has drained the queue and ended, then closes the writer so no line is
            // lost.
            if (writer != null) {
                try
                {
                    // A failed sender's AggregateException is swallowed so the writer and pipe are
                    // still closed.
                    sender.Wait();
                }
                catch (AggregateException)
                { }
                lock (writer)
                {
                    writer.Close();
                }
            }
            server.Close();

            Console.WriteLine("Shutting down namedpipe server.");
        }
        #endregion
    }
}
