/*
 * Runs a loopback HTTP endpoint through which local tools can read the application's current XML,
 * show a notification and invoke commands that the application registered by name. CodexApi is the
 * static front: Start creates one CodexApiServer, and the registered commands and XML provider sit
 * in static state that the server's request handler reads. The server tries consecutive ports from
 * the preferred one. It writes a session XML file with its id, port, process id and start time
 * under local application data so clients can find it, then accepts requests in a background loop
 * and handles each one on its own task. Command actions and the XML provider run on the WPF
 * dispatcher when an Application exists, and replies go back as XML or plain text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace BELDANOR.Api
{
    public static class CodexApi
    {
        /// <summary>
        /// Keyed case-insensitively, so "Save" and "save" address the same action.
        /// </summary>
        private static readonly Dictionary<string, Action<CodexCommand>> commands
            = new Dictionary<string, Action<CodexCommand>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// At most one server exists through this front: Start does nothing while this is set, and
        /// Stop clears it.
        /// </summary>
        private static CodexApiServer server;
        /// <summary>
        /// Null until registered; GetCurrentXml then throws, and GET /api/xml ends as a 500.
        /// </summary>
        private static Func<string> currentXmlProvider;

        public static CodexApiServer Server => server;

        /// <summary>
        /// A second call before Stop keeps the running server and ignores the new port.
        /// </summary>
        public static void Start(int preferredPort = 5055)
        {
            if (server != null)
                return;

            server = new CodexApiServer();
            server.Start(preferredPort);
        }

        /// <summary>
        /// Clearing the field lets a later Start build a fresh server with a new session id and
        /// session file.
        /// </summary>
        public static void Stop()
        {
            server?.Stop();
            server = null;
        }

        /// <summary>
        /// A later registration under the same name replaces the earlier action.
        /// </summary>
        public static void RegisterCommand(string name, Action<CodexCommand> command)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("Command name darf nicht leer sein.", nameof(name));

            commands[name] = command ?? throw new ArgumentNullException(nameof(command));
        }

        /// <summary>
        /// Blank names are ignored, and removing a name that is not registered changes nothing.
        /// </summary>
        public static void UnregisterCommand(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return;

            commands.Remove(name);
        }

        /// <summary>
        /// A second registration replaces the first provider.
        /// </summary>
        public static void RegisterCurrentXmlProvider(Func<string> provider)
        {
            currentXmlProvider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        public static void UnregisterCurrentXmlProvider()
        {
            currentXmlProvider = null;
        }

        /// <summary>
        /// Requests run on thread-pool tasks, so the provider is called through a synchronous
        /// Dispatcher.Invoke, letting it touch WPF objects. With no Application it runs directly on
        /// the calling thread. Provider exceptions reach the caller.
        /// </summary>
        internal static string GetCurrentXml()
        {
            if (currentXmlProvider == null)
                throw new InvalidOperationException("Es ist kein CurrentXmlProvider registriert.");

            if (Application.Current == null)
                return currentXmlProvider();

            return Application.Current.Dispatcher.Invoke(() => currentXmlProvider());
        }

        /// <summary>
        /// No failure escapes as an exception. A missing name, an unregistered name or a throwing
        /// action each becomes a Fail result, and a thrown exception's full text becomes the
        /// message. Invoke blocks until the action finishes, so Ok means the action has completed.
        /// </summary>
        internal static CodexCommandResult ExecuteCommand(CodexCommand command)
        {
            if (command == null || string.IsNullOrWhiteSpace(command.Name))
                return CodexCommandResult.Fail("Command fehlt.");

            if (!commands.TryGetValue(command.Name, out Action<CodexCommand> action))
                return CodexCommandResult.Fail($"Command '{command.Name}' ist nicht registriert.");

            try
            {
                if (Application.Current == null)
                    action(command);
                else
                    Application.Current.Dispatcher.Invoke(() => action(command));

                return CodexCommandResult.Ok(command.Name);
            }
            catch (Exception ex)
            {
                return CodexCommandResult.Fail(ex.ToString());
            }
        }
    }

    /// <summary>
    /// Request body for /api/execute when it is sent as XML. A plain-text body fills only Name.
    /// </summary>
    [XmlRoot("CodexCommand")]
    public class CodexCommand
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Text")]
        public string Text { get; set; }

        [XmlElement("Value")]
        public string Value { get; set; }

        [XmlElement("Target")]
        public string Target { get; set; }
    }

    /// <summary>
    /// Command is set only by Ok; Fail leaves it null, so that element is left out of the XML.
    /// </summary>
    [XmlRoot("CodexCommandResult")]
    public class CodexCommandResult
    {
        [XmlElement("Success")]
        public bool Success { get; set; }

        [XmlElement("Command")]
        public string Command { get; set; }

        [XmlElement("Message")]
        public string Message { get; set; }

        public static CodexCommandResult Ok(string command)
        {
            return new CodexCommandResult
            {
                Success = true,
                Command = command,
                Message = "OK"
            };
        }

        public static CodexCommandResult Fail(string message)
        {
            return new CodexCommandResult
            {
                Success = false,
                Message = message
            };
        }
    }

    [XmlRoot("Notification")]
    public class CodexNotification
    {
        [XmlElement("Text")]
        public string Text { get; set; }
    }

    /// <summary>
    /// Used both for the /api/status reply and for the session file contents.
    /// </summary>
    [XmlRoot("CodexApiStatus")]
    public class CodexApiStatus
    {
        [XmlElement("SessionId")]
        public string SessionId { get; set; }

        [XmlElement("Port")]
        public int Port { get; set; }

        [XmlElement("ProcessId")]
        public int ProcessId { get; set; }

        /// <summary>
        /// Written in the round-trip "o" format.
        /// </summary>
        [XmlElement("StartedAt")]
        public string StartedAt { get; set; }
    }

    public sealed class CodexApiServer : IDisposable
    {
        private HttpListener listener;
        private System.Threading.Tasks.Task worker;
        /// <summary>
        /// Thirty-two hex digits without dashes. It names the session file, so concurrent instances
        /// write separate files.
        /// </summary>
        private readonly string sessionId = Guid.NewGuid().ToString("N");
        private readonly DateTime startedAt = DateTime.Now;
        /// <summary>
        /// Shared by the listen loop and Stop; Dispose releases it after Stop has cancelled it.
        /// </summary>
        private readonly System.Threading.CancellationTokenSource cancellation = new System.Threading.CancellationTokenSource();

        public int Port { get; private set; }

        public string SessionId => sessionId;

        /// <summary>
        /// Empty until a port has been bound.
        /// </summary>
        public string Url => Port <= 0 ? string.Empty : $"http://127.0.0.1:{Port}/api/";

        /// <summary>
        /// With the defaults it tries ports 5055 through 5074. The first listener that starts wins.
        /// A HttpListenerException closes that candidate and moves to the next port. The session
        /// file is written only after binding, so it records the port actually in use.
        /// </summary>
        public void Start(int preferredPort = 5055, int maxInstances = 20)
        {
            if (listener != null)
                return;

            for (var port = preferredPort; port < preferredPort + maxInstances; port++)
            {
                var candidate = new HttpListener();
                candidate.Prefixes.Add($"http://127.0.0.1:{port}/api/");

                try
                {
                    candidate.Start();
                    listener = candidate;
                    Port = port;
                    WriteSessionFile();
                    worker = System.Threading.Tasks.Task.Run(
                        () => ListenAsync(cancellation.Token));
                    return;
                }
                catch (HttpListenerException)
                {
                    candidate.Close();
                }
            }

            throw new InvalidOperationException(
                $"Codex API konnte auf keinem Port von {preferredPort} " +
                $"bis {preferredPort + maxInstances - 1} gestartet werden.");
        }

        /// <summary>
        /// Cancelling first stops the loop at its next check. Stopping the listener makes a pending
        /// GetContextAsync fail, which the loop treats as its exit. The session file is deleted
        /// even when no port was bound, and a second call returns after that deletion because the
        /// listener is null.
        /// </summary>
        public void Stop()
        {
            cancellation.Cancel();
            DeleteSessionFile();
            if (listener == null)
                return;
            
            listener.Stop();
            listener.Close();
            listener = null;
        }

        /// <summary>
        /// Stop runs first because it calls Cancel on the token source that is disposed next.
        /// </summary>
        public void Dispose()
        {
            Stop();
            cancellation.Dispose();
        }

        /// <summary>
        /// Runs until cancellation or until the listener stops listening. ObjectDisposedException
        /// and HttpListenerException signal shutdown and end the loop. Other errors are shown and
        /// the loop keeps accepting.
        /// </summary>
        private async System.Threading.Tasks.Task ListenAsync(System.Threading.CancellationToken token)
        {
            while (!token.IsCancellationRequested && listener?.IsListening == true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch (HttpListenerException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                    continue;
                }

                // The handler task is not awaited, so a slow request does not hold up accepting
                // the next. The token only keeps the task from starting after cancellation; the
                // handler never checks it.
                _ = System.Threading.Tasks.Task.Run(() => HandleRequestAsync(context), token);
            }
        }

        private async System.Threading.Tasks.Task HandleRequestAsync(HttpListenerContext context)
        {
            try
            {
                // Normalises the path so case and a trailing slash do not matter, for example
                // "/API/Status/" becomes "/api/status". The query string is not part of
                // AbsolutePath.
                var path = context.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();

                if (context.Request.HttpMethod == "GET" && path == "/api/status")
                {
                    await WriteXmlAsync(context.Response, GetStatus());
                    return;
                }

                // Two paths lead to the same handler.
                if (context.Request.HttpMethod == "GET" &&
                    (path == "/api/xml" || path == "/api/current-xml"))
                {
                    var raw = CodexApi.GetCurrentXml();
                    await WriteTextAsync(context.Response, raw, "application/xml", 200);
                    return;
                }

                if (context.Request.HttpMethod == "POST" &&
                    (path == "/api/notify" || path == "/api/notification"))
                {
                    // Takes either an XML Notification or the raw body as text.
                    var notification = await ReadNotificationAsync(context.Request);
                    ShowNotification(notification.Text);
                    await WriteTextAsync(context.Response, "OK", "text/plain", 200);
                    return;
                }

                // The Origin check below applies only to this route.
                if (context.Request.HttpMethod == "POST" && path == "/api/execute")
                {
                    // Browsers add an Origin header to cross-origin requests; local tools send none.
                    if (context.Request.Headers["Origin"] != null)
                    {
                        await WriteTextAsync(context.Response, "Forbidden", "text/plain", 403);
                        return;
                    }

                    // A plain body "Refresh" becomes a command named "Refresh" with no Text, Value
                    // or Target. An empty body gives an empty name, which ExecuteCommand rejects,
                    // and the client gets a 400.
                    var command = await ReadXmlOrTextAsync(
                        context.Request,
                        text => new CodexCommand { Name = text });

                    var result = CodexApi.ExecuteCommand(command);
                    // A failed command still returns its result XML, with status 400.
                    await WriteXmlAsync(
                        context.Response,
                        result,
                        result.Success ? 200 : 400);
                    return;
                }

                // Any other method and path pair, such as GET /api/execute, ends here.
                await WriteTextAsync(context.Response, "Not found", "text/plain", 404);
            }
            catch (Exception ex)
            {
                // The error is shown in the UI, and the full exception text goes back as the 500
                // body.
                ShowError(ex);
                await WriteTextAsync(context.Response, ex.ToString(), "text/plain", 500);
            }
        }

        private CodexApiStatus GetStatus()
        {
            return new CodexApiStatus
            {
                SessionId = sessionId,
                Port = Port,
                ProcessId = Process.GetCurrentProcess().Id,
                StartedAt = startedAt.ToString("o")
            };
        }

        /// <summary>
        /// An empty body gives empty text. A body starting with "&lt;" after leading whitespace is
        /// parsed as a Notification element. Any other body is used whole, untrimmed. Malformed XML
        /// makes the serializer throw, which the handler turns into a 500.
        /// </summary>
        private async System.Threading.Tasks.Task<CodexNotification> ReadNotificationAsync(
            HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                var text = await reader.ReadToEndAsync();
                if (string.IsNullOrWhiteSpace(text))
                    return new CodexNotification { Text = string.Empty };

                if (text.TrimStart().StartsWith("<"))
                {
                    var serializer = new XmlSerializer(typeof(CodexNotification));
                    using (var xml = new StringReader(text))
                        return (CodexNotification)serializer.Deserialize(xml);
                }

                return new CodexNotification { Text = text };
            }
        }

        /// <summary>
        /// Same rules as ReadNotificationAsync, but plain text is trimmed before it is passed to
        /// textFactory. XML must use T's root element, for example a CodexCommand element holding a
        /// Name element.
        /// </summary>
        private async System.Threading.Tasks.Task<T> ReadXmlOrTextAsync<T>(
            HttpListenerRequest request,
            Func<string, T> textFactory)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                var text = await reader.ReadToEndAsync();
                if (string.IsNullOrWhiteSpace(text))
                    return textFactory(string.Empty);

                if (text.TrimStart().StartsWith("<"))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    using (var xml = new StringReader(text))
                        return (T)serializer.Deserialize(xml);
                }

                return textFactory(text.Trim());
            }
        }

        /// <summary>
        /// Serialises into memory first so ContentLength64 is known before any body bytes are
        /// written. Closing OutputStream completes the response.
        /// </summary>
        private static async System.Threading.Tasks.Task WriteXmlAsync<T>(
            HttpListenerResponse response, T value, int statusCode = 200)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, value);
                var bytes = stream.ToArray();
                response.StatusCode = statusCode;
                response.ContentType = "application/xml; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                await response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                response.OutputStream.Close();
            }
        }

        /// <summary>
        /// A null text sends an empty body; "; charset=utf-8" is appended to the given content
        /// type.
        /// </summary>
        private static async System.Threading.Tasks.Task WriteTextAsync(
            HttpListenerResponse response, string text, string contentType, int statusCode)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            response.StatusCode = statusCode;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            await response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        /// <summary>
        /// With no Application it shows a blocking MessageBox on the calling thread. Otherwise
        /// BeginInvoke queues the dialog, so the request can reply "OK" without waiting for the
        /// dialog to close.
        /// </summary>
        private static void ShowNotification(string text)
        {
            if (Application.Current == null)
            {
                MessageBox.Show(text, "Codex API", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                BELDANOR.Windows.CustomMessageBox.Show(BELDANOR.Converters.LanguageConverter.ConvertInCode("Message.Error"), text,
                    System.Windows.MessageBoxButton.OK, BELDANOR.Windows.MessageBoxStyle.Error)));
        }

        /// <summary>
        /// Same dispatch pattern as ShowNotification, showing the full exception text.
        /// </summary>
        private static void ShowError(Exception ex)
        {
            if (Application.Current == null)
            {
                MessageBox.Show(ex.ToString(), "Codex API", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        BELDANOR.Windows.CustomMessageBox.Show(BELDANOR.Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(),
                    System.Windows.MessageBoxButton.OK, BELDANOR.Windows.MessageBoxStyle.Error)));
        }

        /// <summary>
        /// Creates the directory if needed. The file holds the same data as /api/status.
        /// </summary>
        private void WriteSessionFile()
        {
            var directory = GetSessionDirectory();
            Directory.CreateDirectory(directory);

            var path = Path.Combine(directory, $"{sessionId}.xml");
            WriteSessionXml(path);
        }

        /// <summary>
        /// Removes only this instance's file, so other running instances stay discoverable.
        /// </summary>
        private void DeleteSessionFile()
        {
            var path = Path.Combine(
                GetSessionDirectory(),
                $"{sessionId}.xml");

            if (File.Exists(path))
                File.Delete(path);
        }

        private void WriteSessionXml(string path)
        {
            var serializer = new XmlSerializer(typeof(CodexApiStatus));

            // File.Create overwrites any existing file of that name.
            using (var stream = File.Create(path))
                serializer.Serialize(stream, GetStatus());
        }

        /// <summary>
        /// On Windows this is typically %LOCALAPPDATA%\BELDANOR\CodexApi\Sessions.
        /// </summary>
        private static string GetSessionDirectory()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "BELDANOR",
                "CodexApi",
                "Sessions");
        }
    }
}
