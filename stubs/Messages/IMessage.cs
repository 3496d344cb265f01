// Stand-in for com.ootii.Messages' IMessage and MessageHandler (third-party Unity messaging asset).
namespace com.ootii.Messages
{
    public delegate void MessageHandler(IMessage rMessage);

    public interface IMessage
    {
        string Type { get; set; }
        object Sender { get; set; }
        object Data { get; set; }
    }

    internal class Message : IMessage
    {
        public string Type { get; set; }
        public object Sender { get; set; }
        public object Data { get; set; }
        internal float Delay; // seconds left before delivery
    }
}
