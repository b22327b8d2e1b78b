/*
 * Contract for turning a template plus named placeholder values into final text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralronia.Abp.Notifications;

public interface ITemplateProcessor
{
    Task<string> ProcessTemplateAsync(string template, IReadOnlyDictionary<string, object> placeholders);
}
