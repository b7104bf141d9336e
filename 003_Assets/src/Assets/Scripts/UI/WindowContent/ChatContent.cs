/*
 * Shows chat messages in fixed pages, newest first, and sends typed messages through
 * NetworkManagement's UdpSocket. InitMessages must run before UpdateMessages, because it computes
 * PageCount and creates the PageLimit reusable rows that UpdateMessages fills or hides. The up and
 * down buttons move CurrentPage and refill the rows. Update sends the input on Return or when the
 * touch keyboard reports Done, then clears and refocuses the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Chat;
using Game;
using UnityEngine;
using UnityEngine.UI;
namespace UI.WindowContent {
  public class ChatContent : AbstractContent {
    public InputField MessageInputField;
    public Transform Items;
    public Button ButtonUp;
    public Button ButtonDown;
    public Text PageInformation;
    public int PageCount;
    public int CurrentPage;
    public GameObject[] ChatMessageGameObjects;
    public ChatContentData ChatContentData;
    /// <summary>
    /// Kept so Update can poll its status; it is reopened after each Done so the next message can
    /// be typed.
    /// </summary>
    private TouchScreenKeyboard TouchScreenKeyboard;
    /// <summary>
    /// Up is disabled on the first page and Down on the last. With PageCount 0 both are disabled,
    /// since CurrentPage 0 fails both tests.
    /// </summary>
    private void UpdateButtons() {
      if (CurrentPage == 0) {
        ButtonUp.enabled = false;
      } else {
        ButtonUp.enabled = true;
      }
      if (CurrentPage + 1 >= PageCount) {
        ButtonDown.enabled = false;
      } else {
        ButtonDown.enabled = true;
      }
    }
    private bool CanGoToNextPage() { return CurrentPage + 1 < PageCount; }
    private void NextPage() {
      if (CanGoToNextPage()) {
        CurrentPage += 1;
        UpdateMessages();
        UpdateButtons();
        FindObjectOfType<Audio.AudioManager>().Play("InventoryPaginate");
      }
    }
    private bool CanGoToPreviousPage() { return CurrentPage - 1 >= 0; }
    private void PreviousPage() {
      if (CanGoToPreviousPage()) {
        CurrentPage -= 1;
        UpdateMessages();
        UpdateButtons();
        FindObjectOfType<Audio.AudioManager>().Play("InventoryPaginate");
      }
    }
    /// <summary>
    /// Rounds up: 9 messages with PageLimit 4 give ceil(2.25) = 3 pages, and no messages give 0.
    /// </summary>
    public void CalculatePageCount() {
      PageCount = Convert.ToInt32(
          Math.Ceiling(ChatContentData.Messages.Count /
                       Convert.ToDouble(ChatContentData.PageLimit)));
    }
    public void InitMessages() {
      CalculatePageCount();
      // One row object per page slot is created once and reused; UpdateMessages only changes their
      // text, colour and visibility.
      ChatMessageGameObjects =
          new GameObject[ChatContentData.PageLimit];
      for (int i = 0; i < ChatContentData.PageLimit; i++) {
        var gameObject = Instantiate(
            Resources.Load("WindowContentChatMessage")) as GameObject;
        gameObject.transform.SetParent(Items);
        gameObject.transform.localScale = Vector3.one;
        ChatMessageGameObjects[i] = gameObject;
        var chatMessage = gameObject.GetComponent<ChatContentMessage>();
        chatMessage.Name.fontSize = ChatContentData.TitleFontSize;
        chatMessage.Text.fontSize = ChatContentData.DefaultFontSize;
        chatMessage.DateTime.fontSize = ChatContentData.DefaultFontSize;
      }
      UpdateButtons();
    }
    public void UpdateMessages() {
      // Sorts newest first and slices out the current page: CurrentPage 1 with PageLimit 4 takes
      // the fifth to eighth newest messages.
      var messages =
          ChatContentData.Messages.OrderByDescending(x => x.ReceivedAt)
              .Skip(CurrentPage * ChatContentData.PageLimit)
              .Take(ChatContentData.PageLimit);
      int messageIndex = 0;
      foreach (var message in messages) {
        var chatMessage =
            ChatMessageGameObjects[messageIndex].GetComponent<
                ChatContentMessage>();
        ChatMessageGameObjects[messageIndex].SetActive(true);
        chatMessage.Name.text = message.Username;
        chatMessage.Text.text = message.Content;
        chatMessage.DateTime.text =
            message.ReceivedAt.ToLocalTime().ToLongTimeString();
        if (message.IsSystemMessage) {
          chatMessage.GetComponent<Image>().color = Color.white;
        } else {
          chatMessage.GetComponent<Image>().color = Color.black;
        }
        messageIndex++;
      }
      // Hides the slots a short page leaves unused; for example, 1 message on a page of 4 hides
      // slots 1 to 3.
      for (; messageIndex < ChatContentData.PageLimit; messageIndex++) {
        ChatMessageGameObjects[messageIndex].SetActive(false);
      }
      // An empty page while messages exist means CurrentPage points past the data. Stepping toward
      // a valid page re-runs UpdateMessages through PreviousPage or NextPage until a page has
      // messages.
      if (messages.Count() == 0 && ChatContentData.Messages.Count() > 0) {
        if (CanGoToPreviousPage()) {
          PreviousPage();
        } else if (CanGoToNextPage()) {
          NextPage();
        }
      } else {
        // UpdateInformation recomputes PageCount before UpdateButtons reads it, so newly added
        // messages can re-enable the Down button.
        UpdateInformation();
        UpdateButtons();
      }
    }
    public void UpdateInformation() {
      CalculatePageCount();
      PageInformation.text =
          $"{CurrentPage + 1} / {PageCount}";
    }
    private void SendChatMessage() {
      NetworkManagement.NetworkManagement.UdpSocket.Send(
          new Server.MessageProtocol.ChatMessage() {
            ChannelId = GameManager.CurrentChannel.Id,
            CharacterId = GameManager.CurrentCharacterId,
            CharacterName = GameManager.CurrentCharacterData.Name,
            Message = MessageInputField.text.Trim()
          });
    }
    public void InitChatMessageInputField() {
      MessageInputField.text = string.Empty;
      MessageInputField.Select();
      MessageInputField.ActivateInputField();
    }
    private void Awake() {
      ButtonUp.onClick.RemoveAllListeners();
      ButtonDown.onClick.RemoveAllListeners();
      ButtonUp.onClick.AddListener(() => { PreviousPage(); });
      ButtonDown.onClick.AddListener(() => { NextPage(); });
    }
    private void Start() {
        MessageInputField.placeholder.GetComponent<Text>().fontSize = ChatContentData.DefaultFontSize;
        MessageInputField.textComponent.fontSize = ChatContentData.DefaultFontSize;
        InitChatMessageInputField();
        TouchScreenKeyboard = TouchScreenKeyboard.Open("");
    }
    private void Update()
    {
      // GetKey is true on every frame Return is held. After the first pass clears the field, later
      // frames find it empty and send nothing.
      if (Input.GetKey(KeyCode.Return) || (TouchScreenKeyboard != null && TouchScreenKeyboard.status == TouchScreenKeyboard.Status.Done)) {
        if (MessageInputField.text.Trim() != string.Empty)
        {
          SendChatMessage();
        }
        InitChatMessageInputField();
        // The finished keyboard is replaced by a fresh one, so its Done status does not trigger
        // this branch again on the next frame.
        if (TouchScreenKeyboard != null && TouchScreenKeyboard.status == TouchScreenKeyboard.Status.Done) {
          TouchScreenKeyboard = TouchScreenKeyboard.Open("");
        }
      }
    }
  }
  /// <summary>
  /// PageLimit is both the number of messages per page and the number of row objects InitMessages
  /// creates.
  /// </summary>
  public class ChatContentData : AbstractContentData {
    public int PageLimit = 4;
    public List<Chat.ChatMessage> Messages = new List<Chat.ChatMessage>();
  }
}
