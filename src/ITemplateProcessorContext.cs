/*
 * State passed between template contributors: the template each one rewrites, read-only
 * placeholders, services.
 */
using System;
using System.Collections.Generic;

namespace Ralronia.Abp.Notifications;

public interface ITemplateProcessorContext
{
    string Template { get; set; }
    IReadOnlyDictionary<string, object> Placeholders { get; }
    IServiceProvider ServiceProvider { get; }
}
