// Stand-in for the maker's shared library (ObdeNix.Common): one-line requests to a local named pipe
// server (the supervisor). Under Mono named pipes work but WaitForPipeDrain does not, so it is not used.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace ObdeNix.Common.Helpers
{
    public class NamedPipeClientHelper : IDisposable
    {
        private readonly string _pipeName;
        private readonly int _timeoutMs;
        private NamedPipeClientStream _stream;
        private StreamReader _reader;
        private StreamWriter _writer;

        /// <summary>
        /// timeoutMs bounds the connection and the wait for each reply.
        /// </summary>
        public NamedPipeClientHelper(string pipeName, int timeoutMs)
        {
            _pipeName = pipeName;
            _timeoutMs = timeoutMs;
        }

        /// <summary>
        /// Writes text as one line and returns the one-line reply (null when the server hung up
        /// without one). Throws TimeoutException when the server is missing or does not answer in time.
        /// </summary>
        public string SendRequest(string text)
        {
            if (_stream == null)
            {
                _stream = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut);
                _stream.Connect(_timeoutMs);
                var encoding = new UTF8Encoding(false);
                _reader = new StreamReader(_stream, encoding, false, 1024, true);
                _writer = new StreamWriter(_stream, encoding, 1024, true) { AutoFlush = true };
            }
            _writer.WriteLine(text);
            // Read on this thread (not through the thread pool, which may be busy); a timer closes
            // the pipe when the reply is late, which ends the read.
            bool timedOut = false;
            NamedPipeClientStream stream = _stream;
            using (new Timer(_ => { timedOut = true; stream.Dispose(); }, null, _timeoutMs, Timeout.Infinite))
            {
                try
                {
                    string reply = _reader.ReadLine();
                    if (!timedOut)
                    {
                        return reply;
                    }
                }
                catch (Exception) when (timedOut)
                {
                }
            }
            throw new TimeoutException("No reply from pipe " + _pipeName);
        }

        public void Dispose()
        {
            // The reader and writer leave the pipe open and hold nothing else (the writer flushes
            // every line): closing the pipe is all, and it never throws, even after a timeout.
            _stream?.Dispose();
            _stream = null;
        }
    }
}
