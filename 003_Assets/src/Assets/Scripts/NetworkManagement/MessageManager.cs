/*
 * Tracks responses the client is waiting for and resends the request that should produce them
 * until they arrive or the retries run out. Callers register an expected response with
 * AddAwatedResponse. Handlers then report its size and arrivals through
 * SetAwatedResponseExpectedCount and IncreaseAwatedResponseArrivedCount, and Update checks
 * timeouts every frame. Entries live in two static dictionaries keyed by response type id: the
 * default list drives IsLoading and the background list does not. Retry limits and resend
 * intervals are looked up by the sent request's type id, while the disconnect-on-fail list holds
 * response type ids.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace NetworkManagement
{
    public class MessageManager : MonoBehaviour
    {
        /// <summary>
        /// Response type ids whose final timeout disconnects the user and sets the login timeout
        /// error.
        /// </summary>
        private static int[] disconnectOnFailRegistry = new int[4]
        {
      Authentication.AuthenticationMessageProtocol.UserLoginResponse.TypeId,
      CharacterSelectResponse.TypeId,
      CharacterCreateResponse.TypeId,
      UserConnectResponse.TypeId
        };
        private static MessageManager messageManagerInstance;
        private static Dictionary<int, AwatedResponse> awatedResponses = new Dictionary<int, AwatedResponse>();
        private static Dictionary<int, AwatedResponse> awatedBackgroundResponses = new Dictionary<int, AwatedResponse>();
        /// <summary>
        /// Both registries are keyed by the sent request's type id. Ids not listed fall back to 12
        /// retries and 5000 ms.
        /// </summary>
        private static Dictionary<int, int> retryCountRegistry = new Dictionary<int, int>();
        private static Dictionary<int, int> resendMillisecondsRegistry = new Dictionary<int, int>();
        private const int maxRetryCount = 12;
        private const int defaultResendMilliseconds = 5000;

        private void Awake()
        {
            Object.DontDestroyOnLoad(this);
            if (MessageManager.messageManagerInstance == null)
                MessageManager.messageManagerInstance = this;
            else
                Object.Destroy(this.gameObject);
            // The registries are cleared before refilling because Dictionary.Add throws on an
            // existing key. Awake runs for every new instance, including a duplicate that is about
            // to be destroyed.
            MessageManager.retryCountRegistry.Clear();
            MessageManager.resendMillisecondsRegistry.Clear();
            MessageManager.retryCountRegistry.Add(Authentication.AuthenticationMessageProtocol.UserLoginRequest.TypeId, 6);
            MessageManager.resendMillisecondsRegistry.Add(Authentication.AuthenticationMessageProtocol.UserLoginRequest.TypeId, 3000);
            MessageManager.retryCountRegistry.Add(CharacterSelectRequest.TypeId, 6);
            MessageManager.resendMillisecondsRegistry.Add(CharacterSelectRequest.TypeId, 3000);
            MessageManager.retryCountRegistry.Add(CharacterCreateRequest.TypeId, 6);
            MessageManager.resendMillisecondsRegistry.Add(CharacterCreateRequest.TypeId, 3000);
            MessageManager.retryCountRegistry.Add(UserConnectRequest.TypeId, 6);
            MessageManager.resendMillisecondsRegistry.Add(UserConnectRequest.TypeId, 3000);
            // A retry count of 0 means GoogleAuthRequest is never resent: after one 10-second
            // window its entry is dropped.
            MessageManager.retryCountRegistry.Add(Authentication.AuthenticationMessageProtocol.GoogleAuthRequest.TypeId, 0);
            MessageManager.resendMillisecondsRegistry.Add(Authentication.AuthenticationMessageProtocol.GoogleAuthRequest.TypeId, 10000);
        }

        private static Dictionary<int, AwatedResponse> getList(
          AwatedResponseListType type)
        {
            // Any value other than Background selects the default list.
            return type == AwatedResponseListType.Background ? MessageManager.awatedBackgroundResponses : MessageManager.awatedResponses;
        }

        private static int GetRetryCount(int messageTypeId)
        {
            int retryCount;
            if (!MessageManager.retryCountRegistry.TryGetValue(messageTypeId, out retryCount))
                retryCount = maxRetryCount;
            return retryCount;
        }

        private static int GetResendMilliseconds(int messageTypeId)
        {
            int resendMilliseconds;
            if (!MessageManager.resendMillisecondsRegistry.TryGetValue(messageTypeId, out resendMilliseconds))
                resendMilliseconds = defaultResendMilliseconds;
            return resendMilliseconds;
        }

        public static void Clear()
        {
            MessageManager.getList(AwatedResponseListType.Background).Clear();
            MessageManager.getList(AwatedResponseListType.Default).Clear();
        }

        /// <summary>
        /// With no sent message, an UnknownMessage is stored, so its type id decides the resend
        /// interval and the retry limit.
        /// </summary>
        public static void AddAwatedResponse(int awatedResponseMessageTypeId) => MessageManager.AddAwatedResponse(awatedResponseMessageTypeId, new UnknownMessage());

        public static void AddAwatedResponse(
          int awatedResponseMessageTypeId,
          IMessage message)
        {
            // Starts with RetryCount 0 in the default list.
            MessageManager.AddAwatedResponse(awatedResponseMessageTypeId, message, 0);
        }

        /// <summary>
        /// retryCount is the starting count, not the limit. Starting a login request at 2 against
        /// its limit of 6 leaves 4 resends.
        /// </summary>
        public static void AddAwatedResponse(
          int awatedResponseMessageTypeId,
          IMessage message,
          int retryCount)
        {
            MessageManager.AddAwatedResponse(awatedResponseMessageTypeId, message, retryCount, AwatedResponseListType.Default);
        }

        public static void AddAwatedResponse(
          int awatedResponseMessageTypeId,
          IMessage sentMessage,
          int retryCount,
          AwatedResponseListType type)
        {
            // Each list holds one entry per response type. A second registration is ignored and
            // keeps the first entry's message and timeout.
            if (MessageManager.getList(type).ContainsKey(awatedResponseMessageTypeId))
                return;
            // The first resend is due one interval after registration, for example 3000 ms for a
            // login request.
            MessageManager.getList(type).Add(awatedResponseMessageTypeId, new AwatedResponse()
            {
                Timeout = DateTime.Now.AddMilliseconds(MessageManager.GetResendMilliseconds(sentMessage.GetTypeId())),
                MessageTypeId = awatedResponseMessageTypeId,
                Message = sentMessage,
                RetryCount = retryCount
            });
            // Loader.Controller.DoUpdate is set when an entry is added, when a default-list entry
            // completes, and every frame while anything is awaited.
            Loader.Controller.DoUpdate = true;
        }

        /// <summary>
        /// Searches the lists in enum order and acts only on the first one that holds the id. An
        /// expected count of 0 completes the entry at once. Parts that arrived before the count was
        /// known still count: expected 3 with 3 already arrived removes the entry immediately.
        /// </summary>
        public static void SetAwatedResponseExpectedCount(
          int awatedResponseMessageTypeId,
          int expectedCount)
        {
            foreach (AwatedResponseListType type in (AwatedResponseListType[])Enum.GetValues(typeof(AwatedResponseListType)))
            {
                AwatedResponse awatedResponse;
                if (MessageManager.getList(type).TryGetValue(awatedResponseMessageTypeId, out awatedResponse))
                {
                    awatedResponse.ExpectedCount = expectedCount;
                    if (awatedResponse.ExpectedCount <= -1 || awatedResponse.ArrivedCount < awatedResponse.ExpectedCount)
                        break;
                    MessageManager.getList(type).Remove(awatedResponseMessageTypeId);
                    // Only a completed default-list entry sets DoUpdate; background completions do
                    // not.
                    if (type != AwatedResponseListType.Default)
                        break;
                    Loader.Controller.DoUpdate = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Each arrival also pushes the timeout forward by one resend interval, so a multi-part
        /// reply that keeps arriving is not resent mid-stream. While ExpectedCount is still -1,
        /// arrivals only accumulate. With expected 5, arrivals of 2 and then 3 remove the entry on
        /// the second call.
        /// </summary>
        public static void IncreaseAwatedResponseArrivedCount(
          int awatedResponseMessageTypeId,
          int increaseBy)
        {
            foreach (AwatedResponseListType type in (AwatedResponseListType[])Enum.GetValues(typeof(AwatedResponseListType)))
            {
                AwatedResponse awatedResponse;
                if (MessageManager.getList(type).TryGetValue(awatedResponseMessageTypeId, out awatedResponse))
                {
                    awatedResponse.ArrivedCount += increaseBy;
                    awatedResponse.Timeout = DateTime.Now.AddMilliseconds(MessageManager.GetResendMilliseconds(awatedResponse.Message.GetTypeId()));
                    if (awatedResponse.ExpectedCount <= -1 || awatedResponse.ArrivedCount < awatedResponse.ExpectedCount)
                        break;
                    MessageManager.getList(type).Remove(awatedResponseMessageTypeId);
                    if (type != AwatedResponseListType.Default)
                        break;
                    Loader.Controller.DoUpdate = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Background entries never count as loading.
        /// </summary>
        public static bool IsLoading() => MessageManager.getList(AwatedResponseListType.Default).Count > 0;

        private void Update()
        {
            // Exits early on frames with nothing awaited, which also keeps DoUpdate from being set
            // on those frames.
            if (MessageManager.awatedResponses.Count <= 0 && MessageManager.awatedBackgroundResponses.Count <= 0)
                return;
            foreach (AwatedResponseListType type in (AwatedResponseListType[])Enum.GetValues(typeof(AwatedResponseListType)))
            {
                // Removals are collected and applied after the loop because removing from a
                // Dictionary while enumerating it throws. Changing RetryCount and Timeout inside
                // the loop is fine, since AwatedResponse is a reference type and the dictionary
                // itself is unchanged.
                List<int> keysToRemove = new List<int>();
                try
                {
                    foreach (KeyValuePair<int, AwatedResponse> keyValuePair in MessageManager.getList(type))
                    {
                        if (keyValuePair.Value.Timeout < DateTime.Now)
                        {
                            // Resends until RetryCount reaches the limit, then gives up at the
                            // next timeout. A login request (limit 6, 3000 ms) is sent, resent 6
                            // times and dropped about 21 s after registration. An unlisted request
                            // (12, 5000 ms) is dropped after about 65 s.
                            if (keyValuePair.Value.RetryCount < MessageManager.GetRetryCount(keyValuePair.Value.Message.GetTypeId()))
                            {
                                keyValuePair.Value.RetryCount++;
                                keyValuePair.Value.Timeout = DateTime.Now.AddMilliseconds(MessageManager.GetResendMilliseconds(keyValuePair.Value.Message.GetTypeId()));
                                NetworkManagement.UdpSocket.Send(keyValuePair.Value.Message);
                                Debug.Log("CASTE: Resending " + keyValuePair.Value.Message.GetTypeId());
                                Debug.Log("CASTE: Retry count " + keyValuePair.Value.RetryCount);
                            }
                            else
                            {
                                Debug.Log("CASTE: Can not receive " + keyValuePair.Value.MessageTypeId);
                                keysToRemove.Add(keyValuePair.Key);
                                if (MessageManager.disconnectOnFailRegistry.Contains(keyValuePair.Value.MessageTypeId))
                                {
                                    // Runs once for each failing entry in this frame, so several
                                    // failing entries trigger it several times.
                                    this.DisconnectOnFail();
                                }
                            }
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    Debug.Log(string.Format("CASTE: Awated responses for type {0} was modified while iteration.", type));
                }
                foreach (int key in keysToRemove)
                    MessageManager.getList(type).Remove(key);
            }
            Loader.Controller.DoUpdate = true;
        }

        /// <summary>
        /// Turns off Google Play auto-connect and saves that setting before disconnecting, then
        /// sets the localized timeout message and the timeout flag.
        /// </summary>
        private void DisconnectOnFail()
        {
            Configuration.Controller.ConfigurationData.GooglePlayAutoConnect = false;
            Configuration.Controller.Save();
            NetworkManagement.Disconnect();
            Game.GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue("LOGIN_ERROR_TIMEOUT");
            Game.GameManager.HasTimeoutError = true;
        }
    }
}
