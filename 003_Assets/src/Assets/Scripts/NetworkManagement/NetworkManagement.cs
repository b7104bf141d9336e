/*
 * Keeps the client's single network connection alive across scenes and routes every server message
 * to its handler. Awake makes the first instance the singleton and destroys later copies. Start
 * creates the shared UdpSocket, loads the item, NPC and merchant databases, and reconnects to the
 * game server when a saved session exists. Each frame, Update drains the socket's message queue,
 * counts each arrival with MessageManager and runs the handler that MessageHandlerFactory returns
 * for it. Login, registration and terms requests go to the authentication server, Connect() goes
 * to the game server, and Disconnect resets the session state held in the static fields.
 */
using System;
using System.Collections;
using System.Threading;
using Character;
using MessageProtocolInterface;
using Game;
using Localization;
using Server.MessageProtocol;
using ServerSelect;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameManager = Game.GameManager;

namespace NetworkManagement
{
    public class NetworkManagement : MonoBehaviour
    {
        /// <summary>
        /// Connection state flags shared through statics. Disconnect resets all three, and the
        /// keep-alive ping needs both IsConnected and IsAcknowledged.
        /// </summary>
        public static bool IsConnected = false;
        public static bool IsAcknowledged = false;
        public static bool IsCharacterSelected = false;
        /// <summary>
        /// Session credentials. A non-empty SessionId together with a non-zero UserId lets Start
        /// reconnect without a login.
        /// </summary>
        public static Guid SessionId = Guid.Empty;
        public static bool KeepUserLoggedIn = false;
        public static int UserId = 0;
        /// <summary>
        /// Time of the last dequeued message, which Update uses for the 60-second timeout.
        /// </summary>
        public DateTime lastReceivedMessage = DateTime.Now;

        /// <summary>
        /// Created in Start and used by every handler; Update locks its MessageQueue while draining
        /// it.
        /// </summary>
        public static Client.ClientSocket.UdpSocket UdpSocket;

        /// <summary>
        /// Endpoint for login, registration and terms requests; Awake may replace its address with
        /// the local machine's.
        /// </summary>
        public ServerSelect.Server AuthenticationServer = new ServerSelect.Server
        {
            IpAddress = "203.0.113.10",
            Port = 30015
        };

        /// <summary>
        /// Game server endpoint used by Connect(). It must hold an address and a port for Start to
        /// reconnect automatically.
        /// </summary>
        public ServerSelect.Server GameServer = new ServerSelect.Server();

        private static NetworkManagement networkManagementInstance;
        private System.Threading.Timer keepAliveTimer;
        private MessageHandlerFactory messageHandlerFactory = new MessageHandlerFactory();
        private string username = string.Empty;

        private void Awake()
        {
            DontDestroyOnLoad(this);

            // The first instance becomes the one that GetInstance and InitTimer use; any later
            // copy destroys its own game object.
            if (networkManagementInstance == null)
            {
                networkManagementInstance = this;
            }
            else
            {
                Destroy(gameObject);
            }

            // In debug builds on desktop, authentication requests go to the local machine instead.
            if (Debug.isDebugBuild && SystemInfo.deviceType == DeviceType.Desktop)
            {
                AuthenticationServer.IpAddress = "127.0.0.1";
            }
        }

        public static NetworkManagement GetInstance()
        {
            return networkManagementInstance;
        }

        /// <summary>
        /// Runs as a coroutine. The connection attempt starts right away, and Start then yields one
        /// frame at a time until the item database reports ready.
        /// </summary>
        private IEnumerator Start()
        {
            UdpSocket = new Client.ClientSocket.UdpSocket();

            // Hides the torso sprite of the object tagged Player, so the scene must contain such
            // an object with a CharacterBody.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            SpriteRenderer playerTorsoSpriteRenderer =
                player.GetComponent<CharacterBody>().Torso.GetComponent<SpriteRenderer>();
            playerTorsoSpriteRenderer.enabled = false;

            Inventory.ItemHelper.LoadItemDatabase();
            NPC.NPCDatabase.LoadNPCDatabase();
            Merchant.MerchantDatabase.LoadMerchantDatabase();

            // Reconnects only when a session, a user and a game server endpoint are all set.
            if (SessionId != Guid.Empty && UserId != 0 && GameServer.IpAddress != string.Empty && GameServer.Port != 0)
            {
                Connect();
            }

            while (!Inventory.ItemHelper.IsReady)
            {
                yield return null;
            }
        }

        private void Update()
        {
            // Holds the lock while the whole queue is drained, so handlers run here on the main
            // thread one message at a time.
            lock (UdpSocket.MessageQueue)
            {
                while (UdpSocket.MessageQueue.Count > 0)
                {
                    lastReceivedMessage = DateTime.Now;

                    IMessage message = UdpSocket.MessageQueue.Dequeue();
                    // Every message is counted against its awaited request before dispatch, even
                    // one for which the factory has no handler.
                    MessageManager.IncreaseAwatedResponseArrivedCount(message.GetTypeId(), 1);

                    IMessageHandler messageHandler = messageHandlerFactory.GetMessageHandler(message);

                    // Messages of types that have no handler are dropped after being counted.
                    if (messageHandler != null)
                    {
                        messageHandler.Execute(message);
                    }
                }

                if (IsCharacterSelected)
                {
                    // Once a character is selected, more than 60 s without any message (for
                    // example 61 s) disconnects the client and returns to the login screen with a
                    // localized timeout error.
                    if ((DateTime.Now - lastReceivedMessage).TotalSeconds > 60)
                    {
                        Disconnect();
                        GameManager.ErrorMessage = Manager.GetLocalizedValue("TIMEOUT_ERROR_1");
                        Login.LoginController.ReturnToScreen();
                    }
                }
            }
        }

        private void OnApplicationQuit()
        {
            Disconnect();
        }

        /// <summary>
        /// Sends a registration to the authentication server with the password replaced by its MD5
        /// hash from Game.MD5. The awaited reply is registered with an expected count of 1, and the
        /// socket is pointed at the authentication server before the send.
        /// </summary>
        public void CreateAccount(string username, string password, string email, bool termsAndConditionsAccepted)
        {
            Authentication.AuthenticationMessageProtocol.UserRegisterRequest request =
                new Authentication.AuthenticationMessageProtocol.UserRegisterRequest
                {
                    Username = username,
                    PasswordMd5Hash = global::Game.MD5.CreateMD5(password),
                    Email = email,
                    TermsAndConditionsAccepted = termsAndConditionsAccepted
                };

            MessageManager.AddAwatedResponse(Authentication.AuthenticationMessageProtocol.UserRegisterResponse.TypeId, request);
            MessageManager.SetAwatedResponseExpectedCount(Authentication.AuthenticationMessageProtocol.UserRegisterResponse.TypeId, 1);

            UdpSocket.Connect(AuthenticationServer.IpAddress, AuthenticationServer.Port);
            UdpSocket.Send(request);
        }

        /// <summary>
        /// Sends the stored SessionId and UserId to the authentication server and expects one
        /// reply.
        /// </summary>
        public void AcceptTermsAndConditions()
        {
            Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsRequest request =
                new Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsRequest()
                {
                    SessionId = SessionId,
                    UserId = UserId
                };

            MessageManager.AddAwatedResponse(Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsResponse.TypeId, request);
            MessageManager.SetAwatedResponseExpectedCount(Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsResponse.TypeId, 1);

            UdpSocket.Connect(AuthenticationServer.IpAddress, AuthenticationServer.Port);
            UdpSocket.Send(request);
        }

        /// <summary>
        /// Logs in with a username and password. It sends the password as an MD5 hash, together
        /// with a fixed version string and the KeepUserLoggedIn choice, and expects one reply from
        /// the authentication server.
        /// </summary>
        public void Connect(string username, string password)
        {
            Authentication.AuthenticationMessageProtocol.UserLoginRequest request =
                new Authentication.AuthenticationMessageProtocol.UserLoginRequest()
                {
                    Username = username,
                    PasswordMd5Hash = global::Game.MD5.CreateMD5(password),
                    Version = "CAE2B5BA-4D61-4684-1111-5D12738708B0",
                    KeepUserLoggedIn = KeepUserLoggedIn
                };

            MessageManager.AddAwatedResponse(Authentication.AuthenticationMessageProtocol.UserLoginResponse.TypeId, request);
            MessageManager.SetAwatedResponseExpectedCount(Authentication.AuthenticationMessageProtocol.UserLoginResponse.TypeId, 1);

            UdpSocket.Connect(AuthenticationServer.IpAddress, AuthenticationServer.Port);
            UdpSocket.Send(request);
        }

        /// <summary>
        /// Logs in with a Google authorization code through the authentication server and sends the
        /// same version string. The awaited entry uses the numeric type id 136 instead of a TypeId
        /// constant.
        /// </summary>
        public void GoogleApiConnect(string authCode)
        {
            Authentication.AuthenticationMessageProtocol.GoogleAuthRequest request =
                new Authentication.AuthenticationMessageProtocol.GoogleAuthRequest()
                {
                    AuthCode = authCode,
                    KeepUserLoggedIn = KeepUserLoggedIn,
                    Version = "CAE2B5BA-4D61-4684-1111-5D12738708B0"
                };

            MessageManager.AddAwatedResponse(136, request);
            MessageManager.SetAwatedResponseExpectedCount(136, 1);

            UdpSocket.Connect(AuthenticationServer.IpAddress, AuthenticationServer.Port);
            UdpSocket.Send(request);
        }

        /// <summary>
        /// Opens the game session with the stored UserId and SessionId, and asks to extend the
        /// session when KeepUserLoggedIn is set. Start calls this for an automatic reconnect.
        /// </summary>
        public void Connect()
        {
            UserConnectRequest request = new UserConnectRequest()
            {
                UserId = UserId,
                SessionId = SessionId,
                ExtendSessionLifetime = KeepUserLoggedIn
            };

            MessageManager.AddAwatedResponse(UserConnectResponse.TypeId, request);
            MessageManager.SetAwatedResponseExpectedCount(UserConnectResponse.TypeId, 1);

            UdpSocket.Connect(GameServer.IpAddress, GameServer.Port);
            UdpSocket.Send(request);
        }

        /// <summary>
        /// Sends UserDisconnect first, while the socket still targets the server. It then resets
        /// the session flags, player and channel data, chat history, the message queue and
        /// MessageManager, so nothing from the old session is handled afterwards.
        /// </summary>
        public static void Disconnect()
        {
            UdpSocket.Send(new UserDisconnect());
            SessionId = Guid.Empty;
            UserId = 0;
            IsConnected = false;
            IsAcknowledged = false;
            IsCharacterSelected = false;
            CharacterManager.OtherPlayers.Clear();
            InteractableObjectManager.Clear();

            GameManager.DisablePlayerMovement();

            GameManager.CurrentChannel = new Channel.Channel();

            GameManager.CurrentCharacterId = 0;
            GameManager.CurrentCharacterOrder = 0;
            GameManager.CurrentCharacterData = new Character.Data();

            GameManager.CurrentChatMessageDatabase.Database.Clear();
            GameManager.CurrentChatMessageDatabase.AddWelcomeMessage();

            UdpSocket.MessageQueue.Clear();
            MessageManager.Clear();

            // The character select canvas may not exist, so its characters are cleared only when
            // it is found.
            GameObject characterSelectCanvas = GameManager.CanvasManager.GetCanvas(CanvasName.CharacterSelect);

            if (characterSelectCanvas != null)
            {
                characterSelectCanvas.GetComponent<CharacterSelect.Controller>().ClearCharacters();
            }

            LanguageDropdownController.ClearInputFieldTmpText();
        }

        /// <summary>
        /// Starts the keep-alive timer on the singleton. The first tick fires at once and then
        /// every 60000 ms, on a thread-pool thread rather than Unity's main thread. Awake must
        /// already have set the instance.
        /// </summary>
        public static void InitTimer()
        {
            networkManagementInstance.keepAliveTimer = new System.Threading.Timer(
                new TimerCallback(networkManagementInstance.keepAliveTimer_Tick), null, 0, 60000);
        }

        /// <summary>
        /// Pings only while connected and acknowledged; otherwise a tick does nothing.
        /// </summary>
        private void keepAliveTimer_Tick(object obj)
        {
            if (IsConnected && IsAcknowledged)
            {
                UdpSocket.Send(new Server.MessageProtocol.Ping());
            }
        }
    }
}
