namespace SXChannel
{
    /// <summary>
    /// A button that opens a link handed to it by the channel, as a string dictionary.
    /// </summary>
    public interface IChannelLink
    {
        void ChannelLink(object obj);
    }
}
