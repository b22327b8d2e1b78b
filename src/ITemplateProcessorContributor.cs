/*
 * One ordered step that rewrites the template held in a context.
 */
using System.Threading.Tasks;

namespace Ralronia.Abp.Notifications;

public interface ITemplateProcessorContributor
{
    int GetOrder();
    Task ProcessAsync(ITemplateProcessorContext context);
}
