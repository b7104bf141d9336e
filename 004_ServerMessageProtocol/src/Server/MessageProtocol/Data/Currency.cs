/*
 * Currency codes: GOLD is 1, RUBY is 2, and 0 names neither.
 */
namespace Server.MessageProtocol.Data
{
    public enum Currency
    {
        GOLD = 1,
        RUBY = 2
    }
}
