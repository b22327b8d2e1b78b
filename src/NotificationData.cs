using System.Collections.Generic;

namespace Ralronia.Abp.Notifications;

/// <summary>
/// The placeholders of one notification; contributors add to it and templates are filled from it.
/// </summary>
public class NotificationData
{
    public Dictionary<string, object> Placeholders { get; } = new();

    /// <summary>
    /// Sets the placeholder, replacing an earlier value, and returns this instance for chaining.
    /// </summary>
    public NotificationData WithPlaceholder(string key, object value)
    {
        Placeholders[key] = value;
        return this;
    }
}
