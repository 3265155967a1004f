// Stand-in for the M2Mqtt library's MqttClient: a small MQTT 3.1.1 client (CONNECT, SUBSCRIBE,
// incoming PUBLISH at QoS 0/1, PINGREQ keep-alive) written from the MQTT 3.1.1 wire format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void MqttMsgPublishedEventHandler(object sender, MqttMsgPublishedEventArgs e);
        public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
#pragma warning disable 0067 // never raised: this client does not publish
        public event MqttMsgPublishedEventHandler MqttMsgPublished;
#pragma warning restore 0067
        public event ConnectionClosedEventHandler ConnectionClosed;

        private readonly String host;
        private readonly object writeLock = new object();
        private TcpClient tcp;
        private NetworkStream stream;
        private Timer keepAliveTimer;
        private ushort lastPacketId;

        public MqttClient(String brokerHostName)
        {
            host = brokerHostName;
        }

        public byte Connect(String clientId, String username, String password, bool cleanSession, ushort keepAlivePeriod)
        {
            tcp = new TcpClient(host, 1883);
            stream = tcp.GetStream();
            List<byte> body = new List<byte>();
            AddString(body, "MQTT");
            byte flags = (byte)((username != null ? 0x80 : 0) | (password != null ? 0x40 : 0) | (cleanSession ? 0x02 : 0));
            body.Add(4);
            body.Add(flags);
            body.Add((byte)(keepAlivePeriod >> 8));
            body.Add((byte)keepAlivePeriod);
            AddString(body, clientId);
            if (username != null)
            {
                AddString(body, username);
            }
            if (password != null)
            {
                AddString(body, password);
            }
            Send(0x10, body);

            byte returnCode;
            try
            {
                int type;
                byte[] ack = ReadPacket(out type);
                if (type >> 4 != 2 || ack.Length != 2)
                {
                    throw new IOException("MQTT 服务器没有返回 CONNACK");
                }
                returnCode = ack[1];
                // A refused connection throws an IOException here after closing the socket,
                // whereas M2Mqtt's Connect returns the CONNACK code to its caller.
                if (returnCode != 0)
                {
                    throw new IOException("MQTT 服务器拒绝连接，返回码 " + returnCode);
                }
            }
            catch
            {
                tcp.Close();
                throw;
            }

            Thread receiver = new Thread(ReceiveLoop);
            receiver.IsBackground = true;
            receiver.Start();
            if (keepAlivePeriod > 0)
            {
                int period = keepAlivePeriod * 500;
                keepAliveTimer = new Timer(SendPing, null, period, period);
            }
            return returnCode;
        }

        public ushort Subscribe(String[] topics, byte[] qosLevels)
        {
            ushort id;
            lock (writeLock)
            {
                lastPacketId = (ushort)(lastPacketId == ushort.MaxValue ? 1 : lastPacketId + 1);
                id = lastPacketId;
            }
            List<byte> body = new List<byte>();
            body.Add((byte)(id >> 8));
            body.Add((byte)id);
            for (int i = 0; i < topics.Length; i++)
            {
                AddString(body, topics[i]);
                body.Add(qosLevels[i]);
            }
            Send(0x82, body);
            return id;
        }

        private void SendPing(object state)
        {
            try
            {
                Send(0xC0, new List<byte>());
            }
            catch (Exception)
            {
                // The receive thread sees the closed socket and raises ConnectionClosed.
                tcp.Close();
            }
        }

        private void ReceiveLoop()
        {
            try
            {
                while (true)
                {
                    int header;
                    byte[] body = ReadPacket(out header);
                    if (header >> 4 != 3)
                    {
                        continue; // SUBACK, PINGRESP and the rest need no action
                    }
                    int qos = (header >> 1) & 3;
                    int topicLength = (body[0] << 8) | body[1];
                    String topic = Encoding.UTF8.GetString(body, 2, topicLength);
                    int pos = 2 + topicLength;
                    if (qos > 0)
                    {
                        // Only QoS 1 is acknowledged. A QoS 2 PUBLISH gets no PUBREC and goes to
                        // the handler at once, whereas M2Mqtt completes the QoS 2 exchange.
                        if (qos == 1)
                        {
                            Send(0x40, new List<byte> { body[pos], body[pos + 1] });
                        }
                        pos += 2;
                    }
                    byte[] message = new byte[body.Length - pos];
                    Array.Copy(body, pos, message, 0, message.Length);
                    MqttMsgPublishEventHandler handler = MqttMsgPublishReceived;
                    if (handler != null)
                    {
                        handler(this, new MqttMsgPublishEventArgs(topic, message));
                    }
                }
            }
            catch (Exception)
            {
                // the socket ended or the broker sent something unreadable
            }
            if (keepAliveTimer != null)
            {
                keepAliveTimer.Dispose();
            }
            tcp.Close();
            ConnectionClosedEventHandler closed = ConnectionClosed;
            if (closed != null)
            {
                closed(this, EventArgs.Empty);
            }
        }

        // Reads one control packet; returns its body and the first header byte.
        private byte[] ReadPacket(out int header)
        {
            header = ReadByte();
            int length = 0;
            int shift = 0;
            int b;
            do
            {
                b = ReadByte();
                length |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0 && shift < 28);
            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return body;
        }

        private int ReadByte()
        {
            int b = stream.ReadByte();
            if (b < 0)
            {
                throw new EndOfStreamException();
            }
            return b;
        }

        private void Send(byte header, List<byte> body)
        {
            List<byte> packet = new List<byte>();
            packet.Add(header);
            int length = body.Count;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.Add(length > 0 ? (byte)(digit | 0x80) : digit);
            } while (length > 0);
            packet.AddRange(body);
            byte[] bytes = packet.ToArray();
            lock (writeLock)
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static void AddString(List<byte> body, String s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            body.Add((byte)(bytes.Length >> 8));
            body.Add((byte)bytes.Length);
            body.AddRange(bytes);
        }
    }
}
