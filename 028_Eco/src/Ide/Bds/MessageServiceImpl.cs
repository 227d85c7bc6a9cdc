/*
 * Sends ECO messages to an "ECO" group in the IDE message view, creating and showing that group on
 * demand. The IDE message service is looked up lazily and cached. The first message also creates a
 * NotificationHandler that watches file events: closing a project or project group removes the
 * tab, and opening one clears it.
 */
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  public sealed class MessageServiceImpl : IMessageService
  {
    private const string EcoTabHeader = "ECO";

    private NotificationHandler m_NotificationHandler;
    private IOTAMessageService m_MessageService;
    /// <summary>
    /// The lookup is cached only once it succeeds; a null result is retried on the next access.
    /// </summary>
    private IOTAMessageService MessageService
    {
      get
      {
        if (m_MessageService == null)
          m_MessageService = ElreviaIDE.GetService(typeof(IOTAMessageService)) as IOTAMessageService;
        return m_MessageService;
      }
    }

    private sealed class NotificationHandler
    {
      private readonly MessageServiceImpl m_Owner;

      /// <summary>
      /// Closing and opening are handled by two separate checks, so a single notification triggers
      /// at most one of them.
      /// </summary>
      void FileNotification(object sender, FileNotificationEventArgs args)
      {
        if (args.NotifyCode ==
              Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileClosing)
        {
          IOTAModuleServices moduleServices =
          ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;

          IOTAModule module = moduleServices.FindModule(args.FileName);
          // Only project and project group modules count, so opening or closing an ordinary source
          // file leaves the tab alone.
          if ((module != null) &&
                  ((module is IOTAProject) || (module as IOTAProjectGroup != null)))
          {
            m_Owner.CloseEcoTab();
          }
        }
        if (args.NotifyCode == Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened)
        {
          IOTAModuleServices moduleServices =
                ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;

          IOTAModule module = moduleServices.FindModule(args.FileName);
          if ((module != null) &&
                  ((module is IOTAProject) || (module as IOTAProjectGroup != null)))
          {
            m_Owner.ClearEcoTab();
          }
        }
      }

      public NotificationHandler(MessageServiceImpl owner)
      {
        m_Owner = owner;
        IOTAService ideService = ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService;
        ideService.FileNotification += FileNotification;
      }
    }


    /// <summary>
    /// With ensure set to true, a missing group is created with auto-scroll; with false, the method
    /// only looks it up. Any group found or created is brought into view, and null is returned when
    /// the message service is unavailable.
    /// </summary>
    private IOTAMessageGroup GetMessageGroup(bool ensure)
    {
      IOTAMessageGroup messageGroup = null;
      if (MessageService != null)
      {
        messageGroup = MessageService.GetGroup(MessageServiceImpl.EcoTabHeader);
        if (messageGroup == null && ensure)
        {
          messageGroup = MessageService.AddMessageGroup(MessageServiceImpl.EcoTabHeader);
          messageGroup.AutoScroll = true;
        }
        if (messageGroup != null)
          MessageService.ShowMessageView(messageGroup);
      }
      return messageGroup;
    }

    void IMessageService.AddMessage(string message)
    {
      // The file-event subscription is made lazily, on the first message, and only once per
      // instance.
      if (m_NotificationHandler == null)
        m_NotificationHandler = new NotificationHandler(this);
      IOTAMessageGroup messageGroup = GetMessageGroup(true);
      if (messageGroup != null)
        MessageService.AddTitleMessage(message, messageGroup);
    }

    /// <summary>
    /// Errors get no separate styling; they go to the same group as ordinary messages.
    /// </summary>
    void IMessageService.AddErrorMessage(string message)
    {
      ((IMessageService)this).AddMessage(message);
    }

    /// <summary>
    /// This passes true, so clearing may create an empty tab when none exists yet.
    /// </summary>
    public void ClearEcoTab()
    {
      IOTAMessageGroup messageGroup = GetMessageGroup(true);
      if (messageGroup != null)
        MessageService.ClearMessageGroup(messageGroup);
    }

    /// <summary>
    /// This passes false so that closing does not create a tab only to remove it.
    /// </summary>
    public void CloseEcoTab()
    {
      IOTAMessageGroup messageGroup = GetMessageGroup(false);
      if (messageGroup != null)
        MessageService.RemoveMessageGroup(messageGroup);
    }
  }
}
