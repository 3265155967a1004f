// Stand-in for the event argument classes of the M2Mqtt library (uPLibrary.Networking.M2Mqtt.Messages).
using System;

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(String topic, byte[] message)
        {
            Topic = topic;
            Message = message;
        }

        public String Topic { get; private set; }

        public byte[] Message { get; private set; }
    }

    public class MqttMsgPublishedEventArgs : EventArgs
    {
    }
}
