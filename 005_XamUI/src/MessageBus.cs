/*
 * Sends MessagingCenter messages from one lazily created singleton, so subscribers match on the
 * MessageBus sender type.
 */
using System;
using Xamarin.Forms;

namespace Xam.UI
{
    public class MessageBus
    {
        /// <summary>
        /// Passing true makes creation of the single instance thread-safe.
        /// </summary>
        readonly static Lazy<MessageBus> LazyInstance = new Lazy<MessageBus>(() => new MessageBus(), true);
        static MessageBus Instance => LazyInstance.Value;

        private MessageBus()
        {
        }

        public static void SendMessage(string message)
        {
            MessagingCenter.Send(Instance, message);
        }

        public static void SendMessage<TArgs>(string message, TArgs args)
        {
            MessagingCenter.Send(Instance, message, args);
        }
    }
}
