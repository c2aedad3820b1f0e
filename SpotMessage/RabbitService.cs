/*
 * Wraps one RabbitMQ connection and channel. Open connects, declares the exchange, binds a
 * server-named queue to the Source routing key, starts consuming, and then stores the connection
 * and channel under _lock. Close takes both out under the same lock and aborts the connection.
 * Send publishes under _lock, so it never sees a channel that is being replaced. Status follows
 * shutdown and recovery events, and ConnectionStatusChanged is raised only when the status
 * actually changes. Source must be set before InitAsClient, because both the binding and the
 * connection name use it.
 */
using System;
using System.Text;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using Serilog;

namespace SpotMessage
{
    /// <summary>
    /// One broker connection at SPOT_BROKER_HOST (default localhost). Every address is a routing
    /// key on the direct exchange "spot"; the connection receives what is addressed to Source on
    /// a queue of its own and recovers by itself after the broker drops it.
    /// </summary>
    public class RabbitService : IMessageService
    {
        public const string Exchange = "spot";
        /// <summary>
        /// Host is read again at each use, so the variable is checked on each Open and in its log
        /// message.
        /// </summary>
        private static string Host => Environment.GetEnvironmentVariable("SPOT_BROKER_HOST") ?? "localhost";

        private readonly ILogger _log = Log.ForContext<RabbitService>();
        /// <summary>
        /// _lock guards only _connection and _channel; the broker work in Open runs outside it.
        /// </summary>
        private readonly object _lock = new object();
        private IConnection _connection;
        private IModel _channel;

        public event EventHandler<Message> MessageReceived;
        public event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

        public string Source { get; set; }
        public StatusType Status { get; private set; } = StatusType.Disconnected;

        public void InitAsClient(string uuid, string spotReference)
        {
            // For example, Source "app1", uuid "u" and reference "s1" give the name "app1 u s1".
            // This name labels the connection on the broker, not the queue.
            Open($"{Source} {uuid} {spotReference}");
        }

        public void ResetAsClient(string uuid, string spotReference)
        {
            // If the old connection was up and the new one opens, no ConnectionStatusChanged is
            // raised. Close unhooks the shutdown handler first, and SetStatus skips the unchanged
            // Connected value.
            Close();
            Open($"{Source} {uuid} {spotReference}");
        }

        public void Send(string destination, string body)
        {
            lock (_lock)
            {
                try
                {
                    // Before a successful Open, _channel is null and the publish throws. That
                    // error, like any broker error, is logged and the message is dropped; nothing
                    // is thrown to the caller.
                    _channel.BasicPublish(Exchange, destination, null, Encoding.UTF8.GetBytes(body));
                }
                catch (Exception ex)
                {
                    _log.Warning(ex, "Message to {Destination} not sent", destination);
                }
            }
        }

        private void Open(string name)
        {
            IConnection connection = null;
            try
            {
                // With automatic recovery, the client reconnects on its own after a drop, and
                // RecoverySucceeded then sets Status back to Connected.
                connection = new ConnectionFactory { HostName = Host, AutomaticRecoveryEnabled = true }.CreateConnection(name);
                var channel = connection.CreateModel();
                channel.ExchangeDeclare(Exchange, ExchangeType.Direct);
                // A QueueDeclare call with no arguments makes a server-named, exclusive,
                // auto-delete queue, which belongs to this connection and is removed with it.
                var queue = channel.QueueDeclare().QueueName;
                channel.QueueBind(queue, Exchange, Source);
                var consumer = new EventingBasicConsumer(channel);
                consumer.Received += Consumer_Received;
                // Auto-acknowledge is on, so a message whose handler throws is not redelivered.
                channel.BasicConsume(queue, true, consumer);

                // The shutdown and recovery handlers are hooked only after the whole setup has
                // succeeded.
                connection.ConnectionShutdown += Connection_ConnectionShutdown;
                ((IAutorecoveringConnection)connection).RecoverySucceeded += Connection_RecoverySucceeded;
                // The connection and channel are stored only once complete, so Send never uses a
                // half-built channel.
                lock (_lock)
                {
                    _connection = connection;
                    _channel = channel;
                }
                SetStatus(StatusType.Connected);
            }
            catch (Exception ex)
            {
                _log.Warning(ex, "Message broker at {Host} not reached", Host);
                // Aborting drops a partly opened connection; connection is null when
                // CreateConnection itself failed.
                connection?.Abort();
                SetStatus(StatusType.Disconnected);
            }
        }

        private void Close()
        {
            IConnection connection;
            lock (_lock)
            {
                connection = _connection;
                _connection = null;
                _channel = null;
            }
            // Close with nothing open returns at once, so ResetAsClient also works before any
            // Open.
            if (connection == null)
                return;

            // Unhooked first: a close asked for here is not a lost connection.
            connection.ConnectionShutdown -= Connection_ConnectionShutdown;
            ((IAutorecoveringConnection)connection).RecoverySucceeded -= Connection_RecoverySucceeded;
            connection.Abort();
        }

        private void Consumer_Received(object sender, BasicDeliverEventArgs e)
        {
            try
            {
                // An error from decoding, parsing or a MessageReceived handler is logged here
                // rather than passed to the client library.
                MessageReceived?.Invoke(this, JsonMessageProtocol.ToMessage(Encoding.UTF8.GetString(e.Body.ToArray())));
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Message not handled");
            }
        }

        private void Connection_ConnectionShutdown(object sender, ShutdownEventArgs e)
        {
            SetStatus(StatusType.Disconnected);
        }

        private void Connection_RecoverySucceeded(object sender, EventArgs e)
        {
            SetStatus(StatusType.Connected);
        }

        private void SetStatus(StatusType status)
        {
            // For example, a shutdown reported while Status is already Disconnected raises no
            // event.
            if (Status == status)
                return;
            Status = status;
            ConnectionStatusChanged?.Invoke(this, new ConnectionStatusEventArgs { Status = status });
        }
    }
}
