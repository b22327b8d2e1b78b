/*
 * Mutable template shape: name, content text and handler type.
 */
namespace Ralronia.Abp.Notifications;



public interface INotificationMessageTemplate
{
    string TemplateName { get; set; }
    string TemplateContent { get; set; }

    NotificationHandlerType HandlerType { get; set; }
}
