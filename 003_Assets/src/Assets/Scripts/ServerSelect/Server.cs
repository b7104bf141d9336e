/*
 * Plain data holder for one game server: display name, region, address, port, population and ping.
 */
namespace ServerSelect
{
    public class Server
    {
        public string Name { get; set; }
        public string Region { get; set; }
        public string IpAddress { get; set; }
        public int Port { get; set; }
        public int Population { get; set; }
        public int Ping { get; set; }
    }
}
