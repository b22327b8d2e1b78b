/*
 * Replaces each {Date:format} token in a template with the current local time in that format; for
 * example {Date:yyyy} becomes the four-digit current year.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace Ralronia.Abp.Notifications;

public class DateFormattingTemplateProcessorContributor : ITemplateProcessorContributor, ITransientDependency
{
 
    public int GetOrder()
    {
        return 10002;
    }

    public Task ProcessAsync(ITemplateProcessorContext context)
    {
        // The lazy group stops at the first closing brace.
        var regex = new Regex(@"\{Date:(.+?)\}");
        context.Template = regex.Replace(context.Template, match =>
        {
            var format = match.Groups[1].Value;
            return DateTime.Now.ToString(format);
        });
        return Task.CompletedTask;
    }
}
