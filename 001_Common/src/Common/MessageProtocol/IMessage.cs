/*
 * Declares what each protocol message gives: its bytes, a type id, and parsing from bytes.
 */
namespace MessageProtocolInterface
{
    public interface IMessage
    {
        byte[] GetDataStream();
        int GetTypeId();
        void ParseDataStream(byte[] dataStream);
    }
}
