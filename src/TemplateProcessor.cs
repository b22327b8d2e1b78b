/*
 * Runs a template through every injected processor contributor in ascending GetOrder, each
 * rewriting the same context's Template, and returns the final text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace Ralronia.Abp.Notifications;

public class TemplateProcessor : ITemplateProcessor, ITransientDependency
{

    protected IEnumerable<ITemplateProcessorContributor> Contributors { get; }

    public IServiceProvider ServiceProvider { get; }

    public TemplateProcessor(IEnumerable<ITemplateProcessorContributor> contributors, IServiceProvider serviceProvider)
    {
        Contributors = contributors;
        ServiceProvider = serviceProvider;
    }

    public virtual async Task<string> ProcessTemplateAsync(string template, IReadOnlyDictionary<string, object> placeholders)
    {
        var context = new TemplateProcessorContext(template, placeholders, ServiceProvider);

        // For example the placeholder step (10001) runs before the date step (10002), so a
        // placeholder value containing {Date:yyyy} is itself formatted.
        foreach (var contributor in Contributors.OrderBy(x => x.GetOrder()))
        {
            await contributor.ProcessAsync(context);
        }

        return context.Template;
    }
}
