/*
 * Connects to a local named pipe as a read-only client and hands each received text line either to
 * OnMessage subscribers, through a background loop, or to callers of GetMessage. Connect must run
 * first, since it creates the stream and reader the other methods share. StopCommunication ends
 * the loop through the running flag and closes both.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;


namespace DrariVia
{
    public static class Client
    {
        #region Variables as delegates
        public delegate void NamedPipeMessage(string text);
        /// <summary>
        /// Raised from the background loop with each line, and once with null when the server
        /// closes the pipe; StopCommunication removes all subscribers.
        /// </summary>
        public static event NamedPipeMessage OnMessage = null;
        #endregion


        #region Variables not for Debugging
        private static StreamReader reader = null;
        private static NamedPipeClientStream client = null;
        /// <summary>
        /// Holds a GetMessage read that has not finished, so the next call waits on that same read
        /// instead of starting a second one.
        /// </summary>
        private static Task<string> pendingRead = null;
        private static bool running = true;
        #endregion


        #region Methods
        #region Connect Method
        public static void Connect(string pipeName, int timeout, bool startCommunication = true)
        {
            running = true;
            client = new NamedPipeClientStream(".", pipeName, PipeDirection.In);

            Task connection = client.ConnectAsync();
            int count = 0;
            // Polls every 100 ms; with timeout 1000 the counter reaches 10 on the eleventh check,
            // so the call throws after about 1.1 seconds. A faulted connect never reaches
            // RanToCompletion and also ends here.
            while (connection.Status != TaskStatus.RanToCompletion)
            {
                Task.Delay(100).Wait();
                if (count++ == timeout / 100)
                {
                    Console.WriteLine("Could not connect to namedpipe server.");
                    throw new Exception("Could not connect to namedpipe server.");
                }
            }

            reader = new StreamReader(client);
            pendingRead = null;

            if (startCommunication)
            {
                StartCommunication();
            }
        }
        #endregion


        #region StartCommunication Method
        private static void StartCommunication()
        {
            Console.WriteLine("Starting namedpipe communication on the client side.");
            Task.Run(() => {
                Task<string> task = reader.ReadLineAsync();
                int count = 0;
                while (running)
                {
                    // Checks up to 100 times so a stop request is noticed within about 100 ms;
                    // after that, Result blocks until the line arrives.
                    while (!task.IsCompleted && count++ < 100)
                    {
                        Task.Delay(100).Wait();
                        if (!running)
                        {
                            return;
                        }
                    }
                    OnMessage(task.Result);
                    // Null means the server closed its end, so the loop ends after passing that
                    // null on.
                    if (task.Result == null)
                    {
                        return;
                    }
                    // Shares the lock with StopCommunication so no new read starts while the
                    // reader is being closed.
                    lock (reader)
                    {
                        task = reader.ReadLineAsync();
                    }
                    count = 0;
                }
            });
        }
        #endregion


        #region GetMessage Method

        public static string GetMessage(int timeout)
        {
            try
            {
                if (pendingRead == null)
                {
                    pendingRead = Task.Run(() => {
                        return reader.ReadLine();
                    });
                }
                Task<string> task = pendingRead;
                // Timeout is in seconds here, unlike Connect; on expiry the read stays in
                // pendingRead and null is returned.
                if (task.Wait(TimeSpan.FromSeconds(timeout)))
                {
                    pendingRead = null;
                    return task.Result;
                }
            }
            catch (Exception e)
            {
                pendingRead = null;
                Console.WriteLine(e.Message);
                return null;
            }
            return null;
        }
        #endregion


        #region StopCommunication Method
        public static void StopCommunication()
        {
            Console.WriteLine("Stopping communication on namedpipe client.");

            running = false;

            lock (reader)
            {
                reader.Close();
            }
            client.Close();

            OnMessage = null;

            Console.WriteLine("Shutting down namedpipe client.");
        }
        #endregion
        #endregion
    }
}
