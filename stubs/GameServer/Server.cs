// Stand-in for the game's servers (authentication server and game server), which are not part
// of these sources. Sockets, dispatch, timers and the authentication server's requests.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Authentication.AuthenticationMessageProtocol;
using Authentication.AuthenticationMessageProtocol.Error;
using MessageProtocolInterface;
using Server.MessageProtocol;
using Server.MessageProtocol.Error;

namespace GameServer
{
    public partial class Server
    {
        public const string Address = "127.0.0.1";
        public const int AuthenticationPort = 30015;
        public const int GamePort = 30001;
        public const string ClientVersion = "CAE2B5BA-4D61-4684-1111-5D12738708B0";
        public const int MaxDatagramSize = 1024;
        public const int PingIntervalMilliseconds = 20000;
        public const int GrowMilliseconds = 3000;

        // Requests the authentication server reads.
        private static readonly Dictionary<int, Func<IMessage>> AuthenticationRequests = new Dictionary<int, Func<IMessage>>
        {
            { UserLoginRequest.TypeId, () => new UserLoginRequest() },
            { UserRegisterRequest.TypeId, () => new UserRegisterRequest() },
            { UserAcceptTermsAndConditionsRequest.TypeId, () => new UserAcceptTermsAndConditionsRequest() },
            { ServerRequest.TypeId, () => new ServerRequest() },
        };

        // Requests the game server reads.
        private static readonly Dictionary<int, Func<IMessage>> GameRequests = new Dictionary<int, Func<IMessage>>
        {
            { CharacterPosition.TypeId, () => new CharacterPosition() },
            { CharacterSelectionInformationRequest.TypeId, () => new CharacterSelectionInformationRequest() },
            { CharacterDataRequest.TypeId, () => new CharacterDataRequest() },
            { ChannelDataRequest.TypeId, () => new ChannelDataRequest() },
            { CharacterSelectRequest.TypeId, () => new CharacterSelectRequest() },
            { CharacterBalanceRequest.TypeId, () => new CharacterBalanceRequest() },
            { ChatMessage.TypeId, () => new ChatMessage() },
            { CharacterEquipmentAddItemRequest.TypeId, () => new CharacterEquipmentAddItemRequest() },
            { CharacterEquipmentRequest.TypeId, () => new CharacterEquipmentRequest() },
            { CharacterInventoryRequest.TypeId, () => new CharacterInventoryRequest() },
            { CharacterCreateRequest.TypeId, () => new CharacterCreateRequest() },
            { FarmAreaFieldCreateRequest.TypeId, () => new FarmAreaFieldCreateRequest() },
            { CharacterActionsRequest.TypeId, () => new CharacterActionsRequest() },
            { BuildingAreaDataRequest.TypeId, () => new BuildingAreaDataRequest() },
            { BuildingAreaLotDataRequest.TypeId, () => new BuildingAreaLotDataRequest() },
            { BuildingAreaFarmAreaFieldDataRequest.TypeId, () => new BuildingAreaFarmAreaFieldDataRequest() },
            { BuildingAreaHouseDataRequest.TypeId, () => new BuildingAreaHouseDataRequest() },
            { UserDisconnect.TypeId, () => new UserDisconnect() },
            { ChannelWarpsRequest.TypeId, () => new ChannelWarpsRequest() },
            { HouseBuildRequest.TypeId, () => new HouseBuildRequest() },
            { HouseRemoveRequest.TypeId, () => new HouseRemoveRequest() },
            { LotBuyRequest.TypeId, () => new LotBuyRequest() },
            { HouseItemPlaceRequest.TypeId, () => new HouseItemPlaceRequest() },
            { HouseItemRemoveRequest.TypeId, () => new HouseItemRemoveRequest() },
            { HouseItemsRequest.TypeId, () => new HouseItemsRequest() },
            { CharacterActionAddRequest.TypeId, () => new CharacterActionAddRequest() },
            { EquipmentRemoveRequest.TypeId, () => new EquipmentRemoveRequest() },
            { FarmAreaFieldSowRequest.TypeId, () => new FarmAreaFieldSowRequest() },
            { FarmAreaFieldWaterRequest.TypeId, () => new FarmAreaFieldWaterRequest() },
            { FarmAreaFieldCropRequest.TypeId, () => new FarmAreaFieldCropRequest() },
            { ChannelNpcRequest.TypeId, () => new ChannelNpcRequest() },
            { MerchantInteractRequest.TypeId, () => new MerchantInteractRequest() },
            { MerchantItemBuyRequest.TypeId, () => new MerchantItemBuyRequest() },
            { InventoryItemRemoveRequest.TypeId, () => new InventoryItemRemoveRequest() },
            { MerchantItemPriceRequest.TypeId, () => new MerchantItemPriceRequest() },
            { MerchantItemSellRequest.TypeId, () => new MerchantItemSellRequest() },
            { ChannelCharactersRequest.TypeId, () => new ChannelCharactersRequest() },
            { HouseDataRequest.TypeId, () => new HouseDataRequest() },
            { ChannelStateRequest.TypeId, () => new ChannelStateRequest() },
            { UserConnectRequest.TypeId, () => new UserConnectRequest() },
            { ChannelLootObjectsRequest.TypeId, () => new ChannelLootObjectsRequest() },
            { LootRequest.TypeId, () => new LootRequest() },
            { PortalCreateRequest.TypeId, () => new PortalCreateRequest() },
            { PortalDataRequest.TypeId, () => new PortalDataRequest() },
            { PortalRemoveRequest.TypeId, () => new PortalRemoveRequest() },
            { PortalEnterRequest.TypeId, () => new PortalEnterRequest() },
            { LotSetHomeRequest.TypeId, () => new LotSetHomeRequest() },
            { ChannelMerchantRequest.TypeId, () => new ChannelMerchantRequest() },
        };

        // Every datagram and every timer tick is handled under this lock; tests reading World take it too.
        public readonly object Sync = new object();
        public readonly World World = new World();
        public readonly bool NewTerms;

        private Socket authenticationSocket;
        private Socket gameSocket;
        private Thread authenticationThread;
        private Thread gameThread;
        private Timer pingTimer;
        private Timer growTimer;
        private volatile bool running;

        public Server(bool newTerms)
        {
            NewTerms = newTerms;
        }

        public void Start()
        {
            authenticationSocket = OpenSocket(AuthenticationPort);
            gameSocket = OpenSocket(GamePort);
            running = true;
            authenticationThread = StartReceiving(authenticationSocket, false);
            gameThread = StartReceiving(gameSocket, true);
            pingTimer = new Timer(state => PingClients(), null, PingIntervalMilliseconds, PingIntervalMilliseconds);
            growTimer = new Timer(state => GrowFields(), null, 250, 250);
        }

        public void Stop()
        {
            running = false;
            pingTimer?.Dispose();
            growTimer?.Dispose();
            authenticationSocket?.Close();
            gameSocket?.Close();
            authenticationThread?.Join();
            gameThread?.Join();
        }

        private static Socket OpenSocket(int port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Parse(Address), port));
            socket.ReceiveTimeout = 500;
            return socket;
        }

        private Thread StartReceiving(Socket socket, bool isGame)
        {
            Thread thread = new Thread(() => Receive(socket, isGame));
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        private void Receive(Socket socket, bool isGame)
        {
            while (running)
            {
                // the parsers read fixed offsets: a short datagram reads as zeros behind its end
                byte[] data = new byte[2048];
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int received;
                try
                {
                    received = socket.ReceiveFrom(data, ref sender);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                if (received < sizeof(int))
                {
                    continue;
                }
                int typeId = BitConverter.ToInt32(data, 0);
                Func<IMessage> create;
                if (!(isGame ? GameRequests : AuthenticationRequests).TryGetValue(typeId, out create))
                {
                    continue;
                }
                lock (Sync)
                {
                    if (!running)
                    {
                        return;
                    }
                    try
                    {
                        IMessage message = create();
                        message.ParseDataStream(data);
                        if (isGame)
                        {
                            HandleGame((IPEndPoint)sender, message);
                        }
                        else
                        {
                            HandleAuthentication((IPEndPoint)sender, message);
                        }
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("GameServer: message " + typeId + " failed: " + exception.Message);
                    }
                }
            }
        }

        private void SendTo(Socket socket, EndPoint endPoint, IMessage message)
        {
            byte[] data = message.GetDataStream();
            if (data.Length > MaxDatagramSize)
            {
                throw new InvalidOperationException("message " + message.GetTypeId() + " is " + data.Length + " bytes");
            }
            try
            {
                socket.SendTo(data, endPoint);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Send(Session session, IMessage message)
        {
            SendTo(gameSocket, session.EndPoint, message);
        }

        private void PingClients()
        {
            lock (Sync)
            {
                foreach (Session session in World.Sessions)
                {
                    Send(session, new Ping());
                }
            }
        }

        private void HandleAuthentication(IPEndPoint sender, IMessage message)
        {
            switch (message)
            {
                case UserRegisterRequest request:
                    SendTo(authenticationSocket, sender, new UserRegisterResponse { ErrorCode = Register(request) });
                    break;
                case UserLoginRequest request:
                    SendTo(authenticationSocket, sender, Login(request));
                    break;
                case UserAcceptTermsAndConditionsRequest request:
                    Account account = World.Accounts.Find(a => a.UserId == request.UserId && a.SessionId == request.SessionId);
                    if (account != null)
                    {
                        account.TermsOutstanding = false;
                    }
                    SendTo(authenticationSocket, sender, new UserAcceptTermsAndConditionsResponse
                    {
                        ErrorCode = account != null ? UserAcceptTermsAndConditionsResponseError.NO_ERROR : UserAcceptTermsAndConditionsResponseError.GENERAL_ERROR
                    });
                    break;
                case ServerRequest request:
                    // one entry; ServerResponse.GetDataStream pads the char fields with spaces
                    SendTo(authenticationSocket, sender, new ServerResponse
                    {
                        Count = 1,
                        Port = GamePort,
                        IpAddress = Address,
                        Name = "Stand-in",
                        Region = "Local",
                        Population = World.Sessions.Count,
                        TransmissionId = Guid.NewGuid()
                    });
                    break;
            }
        }

        private UserRegisterResponseError Register(UserRegisterRequest request)
        {
            if (request.Username.Trim().Length == 0)
            {
                return UserRegisterResponseError.USERNAME_INVALID;
            }
            if (World.Accounts.Exists(a => string.Equals(a.UserName, request.Username, StringComparison.OrdinalIgnoreCase)))
            {
                return UserRegisterResponseError.USERNAME_ALREADY_EXISTS;
            }
            if (request.Email.Length > 0 && World.Accounts.Exists(a => string.Equals(a.Email, request.Email, StringComparison.OrdinalIgnoreCase)))
            {
                return UserRegisterResponseError.EMAIL_ALREADY_EXISTS;
            }
            if (!request.TermsAndConditionsAccepted)
            {
                return UserRegisterResponseError.TERMS_AND_CONDITIONS_DECLINED;
            }
            World.Accounts.Add(new Account
            {
                UserId = World.NextUserId++,
                UserName = request.Username,
                PasswordHash = request.PasswordMd5Hash,
                Email = request.Email,
                TermsOutstanding = NewTerms
            });
            return UserRegisterResponseError.NO_ERROR;
        }

        private UserLoginResponse Login(UserLoginRequest request)
        {
            UserLoginResponse response = new UserLoginResponse { SessionId = Guid.Empty };
            Account account = World.Accounts.Find(a => string.Equals(a.UserName, request.Username, StringComparison.OrdinalIgnoreCase));
            if (account == null || account.PasswordHash != request.PasswordMd5Hash)
            {
                response.ErrorCode = UserLoginResponseError.INVALID_LOGIN;
            }
            else if (request.Version != ClientVersion)
            {
                response.ErrorCode = UserLoginResponseError.WRONG_VERSION;
            }
            else
            {
                account.SessionId = Guid.NewGuid();
                response.UserId = account.UserId;
                response.SessionId = account.SessionId;
                response.ErrorCode = account.TermsOutstanding
                    ? UserLoginResponseError.TERMS_AND_CONDITIONS_AGREEMENT_OUTSTANDING
                    : UserLoginResponseError.NO_ERROR;
            }
            return response;
        }

        private void HandleGame(IPEndPoint sender, IMessage message)
        {
            UserConnectRequest connect = message as UserConnectRequest;
            if (connect != null)
            {
                Connect(sender, connect);
                return;
            }
            Session session = World.Sessions.Find(s => s.EndPoint.Equals(sender));
            if (session == null)
            {
                return;
            }
            if (message is UserDisconnect)
            {
                // never answered: the client's handler of 41 would send 41 again
                LeaveChannel(session, false);
                World.Sessions.Remove(session);
                return;
            }
            if (message is CharacterSelectionInformationRequest)
            {
                SendCharacterList(session);
                return;
            }
            if (message is CharacterCreateRequest)
            {
                CreateCharacter(session, (CharacterCreateRequest)message);
                return;
            }
            if (message is CharacterSelectRequest)
            {
                SelectCharacter(session, (CharacterSelectRequest)message);
                return;
            }
            if (session.Character != null)
            {
                HandleCharacter(session, message);
            }
        }

        private void Connect(IPEndPoint sender, UserConnectRequest request)
        {
            Account account = World.Accounts.Find(a => a.UserId == request.UserId);
            if (account == null || account.SessionId == Guid.Empty || account.SessionId != request.SessionId)
            {
                SendTo(gameSocket, sender, new UserConnectResponse { ErrorCode = UserConnectResponseError.INVALID_SESSION });
                return;
            }
            // a new connect replaces any binding of this user or of this endpoint; a client of the
            // user elsewhere is logged out
            foreach (Session old in World.Sessions.FindAll(s => s.Account == account || s.EndPoint.Equals(sender)))
            {
                LeaveChannel(old, false);
                World.Sessions.Remove(old);
                if (!old.EndPoint.Equals(sender))
                {
                    SendTo(gameSocket, old.EndPoint, new UserDisconnect());
                }
            }
            World.Sessions.Add(new Session { EndPoint = sender, Account = account });
            SendTo(gameSocket, sender, new UserConnectResponse { ErrorCode = UserConnectResponseError.NO_ERROR });
        }

        private void SendCharacterList(Session session)
        {
            List<Character> characters = World.Characters.FindAll(c => c.UserId == session.Account.UserId);
            Guid transmissionId = Guid.NewGuid();
            if (characters.Count == 0)
            {
                Send(session, new CharacterSelectionInformationResponse { CharacterCount = 0, TransmissionId = transmissionId });
            }
            foreach (Character character in characters)
            {
                Send(session, new CharacterSelectionInformationResponse
                {
                    CharacterCount = characters.Count,
                    CharacterId = character.Id,
                    CharacterName = character.Name,
                    CharacterChannelId = character.ChannelId,
                    SkinEyes = character.SkinEyes,
                    SkinHead = character.SkinHead,
                    SkinHair = character.SkinHair,
                    SkinBody = character.SkinBody,
                    SkinTorso = character.SkinTorso,
                    SkinLegs = character.SkinLegs,
                    SkinFeet = character.SkinFeet,
                    TransmissionId = transmissionId
                });
            }
        }

        private void CreateCharacter(Session session, CharacterCreateRequest request)
        {
            string name = request.CharacterName.Trim();
            CharacterCreateResponse response = new CharacterCreateResponse();
            if (!IsValidName(name))
            {
                // the name field of 4 and 7 is 24 bytes of UTF-8
                response.ErrorCode = 2;
            }
            else if (World.Characters.Exists(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                response.ErrorCode = 1;
            }
            else
            {
                World.NewCharacter(session.Account.UserId, name, request.CharacterBody, request.CharacterHair, request.CharacterEyes);
                response.Success = true;
            }
            Send(session, response);
        }

        private static bool IsValidName(string name)
        {
            if (name.Length == 0 || Encoding.UTF8.GetByteCount(name) > 24)
            {
                return false;
            }
            foreach (char c in name)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
            }
            return true;
        }

        private void SelectCharacter(Session session, CharacterSelectRequest request)
        {
            Character character = World.Characters.Find(c => c.Id == request.CharacterId && c.UserId == session.Account.UserId);
            if (character != null)
            {
                LeaveChannel(session, false);
                session.Character = character;
            }
            Send(session, new CharacterSelectResponse { CharacterId = request.CharacterId, Success = character != null });
        }

        // The sessions whose characters stand in the channel with their scene loaded.
        private List<Session> InChannel(int channelId)
        {
            return World.Sessions.FindAll(s => s.InWorld && s.Loaded && s.Character.ChannelId == channelId);
        }

        private void Broadcast(int channelId, IMessage message, Session except)
        {
            foreach (Session session in InChannel(channelId))
            {
                if (session != except)
                {
                    Send(session, message);
                }
            }
        }

        // Takes the character out of its channel: the others forget it, and it forgets them.
        private void LeaveChannel(Session session, bool tellSelf)
        {
            if (!session.InWorld)
            {
                return;
            }
            foreach (Session other in InChannel(session.Character.ChannelId))
            {
                if (other == session)
                {
                    continue;
                }
                if (other.Known.Remove(session.Character.Id))
                {
                    Send(other, new CharacterLeaves { CharacterId = session.Character.Id });
                }
                if (session.Known.Remove(other.Character.Id) && tellSelf)
                {
                    Send(session, new CharacterLeaves { CharacterId = other.Character.Id });
                }
            }
            session.Known.Clear();
            session.InWorld = false;
            session.Loaded = false;
        }

        private void GrowFields()
        {
            lock (Sync)
            {
                foreach (FarmField field in World.FarmFields)
                {
                    if (field.PlantType == World.PlantTypeWater && field.GrowsAt <= DateTime.Now)
                    {
                        field.PlantType = World.PlantTypeGrown;
                        BroadcastField(field, false, null);
                    }
                }
            }
        }
    }
}
