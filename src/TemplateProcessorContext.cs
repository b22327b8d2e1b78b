/*
 * Mutable context shared by template contributors during one ProcessTemplateAsync call, starting
 * from the caller's template.
 */
using System;
using System.Collections.Generic;

namespace Ralronia.Abp.Notifications;

public class TemplateProcessorContext : ITemplateProcessorContext
{
    /// <summary>
    /// Settable so each contributor replaces the text the next one reads.
    /// </summary>
    public virtual string Template { get; set; }

    public virtual IReadOnlyDictionary<string, object> Placeholders { get; }

    public virtual IServiceProvider ServiceProvider { get; }

    public TemplateProcessorContext(string template, IReadOnlyDictionary<string, object> placeholders, IServiceProvider serviceProvider)
    {
        Template = template;
        Placeholders = placeholders;
        ServiceProvider = serviceProvider;
    }
}
