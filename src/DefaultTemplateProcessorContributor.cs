/*
 * Substitutes each placeholder value into the template wherever {Key} appears, with null values
 * becoming empty text; order 10001 runs it before the date contributor.
 */
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace Ralronia.Abp.Notifications;

public class DefaultTemplateProcessorContributor : ITemplateProcessorContributor, ITransientDependency
{
    public int GetOrder()
    {
        return 10001;
    }

    public virtual Task ProcessAsync(ITemplateProcessorContext context)
    {
        foreach (var placeholder in context.Placeholders)
        {
            // Keys without a matching token leave the text unchanged.
            context.Template = context.Template
                .Replace("{" + placeholder.Key + "}", placeholder.Value?.ToString() ?? string.Empty);
        }

        return Task.CompletedTask;
    }
}
