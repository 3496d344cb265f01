// Stand-in for com.ootii.Messages' MessageDispatcher (third-party Unity messaging asset): typed messages to listeners.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace com.ootii.Messages
{
    public static class MessageDispatcher
    {
        private static readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();
        private static readonly List<Message> queued = new List<Message>();

        [ModuleInitializer]
        internal static void RegisterWithEngineLoop()
        {
            EngineLoop.onFrame += Update;
            EngineLoop.onReset += Reset;
        }

        // Adding a handler that is already registered for the type does nothing.
        public static void AddListener(string rMessageType, MessageHandler rHandler)
        {
            List<MessageHandler> list;
            if (!listeners.TryGetValue(rMessageType, out list))
            {
                list = new List<MessageHandler>();
                listeners[rMessageType] = list;
            }
            if (!list.Contains(rHandler))
            {
                list.Add(rHandler);
            }
        }

        public static void RemoveListener(string rMessageType, MessageHandler rHandler)
        {
            List<MessageHandler> list;
            if (listeners.TryGetValue(rMessageType, out list))
            {
                list.Remove(rHandler);
            }
        }

        public static void SendMessage(string rType, float rDelay)
        {
            Send(new Message { Type = rType, Delay = rDelay });
        }

        public static void SendMessage(object rSender, string rType, object rData, float rDelay)
        {
            Send(new Message { Type = rType, Sender = rSender, Data = rData, Delay = rDelay });
        }

        public static void SendMessageData(string rType, object rData, float rDelay)
        {
            Send(new Message { Type = rType, Data = rData, Delay = rDelay });
        }

        // A delay of 0 or less delivers now; a positive one after that many seconds of frames.
        private static void Send(Message message)
        {
            if (message.Delay > 0f)
            {
                queued.Add(message);
            }
            else
            {
                Deliver(message);
            }
        }

        // Goes to the listeners registered at delivery time; changes made by a handler apply to later messages.
        private static void Deliver(Message message)
        {
            List<MessageHandler> list;
            if (message.Type == null || !listeners.TryGetValue(message.Type, out list) || list.Count == 0)
            {
                return;
            }
            foreach (MessageHandler handler in list.ToArray())
            {
                handler(message);
            }
        }

        // Messages queued during this frame's deliveries wait at least until the next frame.
        private static void Update(float deltaTime)
        {
            if (queued.Count == 0)
            {
                return;
            }
            List<Message> due = new List<Message>();
            foreach (Message message in queued.ToArray())
            {
                message.Delay -= deltaTime;
                if (message.Delay <= 1e-5f) // float sums of frame deltas may fall just short
                {
                    queued.Remove(message);
                    due.Add(message);
                }
            }
            foreach (Message message in due)
            {
                try
                {
                    Deliver(message);
                }
                catch (Exception e)
                {
                    EngineLoop.Report(e);
                }
            }
        }

        private static void Reset()
        {
            listeners.Clear();
            queued.Clear();
        }
    }
}
