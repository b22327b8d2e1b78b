/*
 * Starts an ABP application for AbpNotificationsModule and signs in a user when the command line
 * gives a user name. It then asks the container's INotificationDataProvider for placeholders and
 * prints the template filled from them by ITemplateProcessor.
 */
using System;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;

namespace Ralronia.Abp.Notifications.Example;

/// <summary>
/// Fills a template from the notification data of an optionally signed-in user:
/// <c>&lt;template&gt; [userName [email [mobile]]]</c>.
/// </summary>
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // With no template there is nothing to fill, so the usage text goes to stderr and the exit
        // code is 1.
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: <template> [userName [email [mobile]]]");
            return 1;
        }

        using var application = await AbpApplicationFactory.CreateAsync<AbpNotificationsModule>();
        await application.InitializeAsync();

        // Only a user name signs a user in, and missing email or mobile arguments become empty
        // claim values.
        if (args.Length > 1)
        {
            // Signs the user in the way the stand-in CurrentUser reads it.
            var identity = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.NameIdentifier, Guid.NewGuid().ToString()),
                new Claim(ClaimTypes.Name, args[1]),
                new Claim(ClaimTypes.Email, args.Length > 2 ? args[2] : string.Empty),
                new Claim(ClaimTypes.MobilePhone, args.Length > 3 ? args[3] : string.Empty)
            }, "Example");
            // CurrentUser reads the principal on each access, so this must be set before the
            // provider is asked.
            Thread.CurrentPrincipal = new ClaimsPrincipal(identity);
        }

        // No recipient ids are passed.
        var data = await application.ServiceProvider
            .GetRequiredService<INotificationDataProvider>()
            .GetNotificationDataAsync("Example", new NotificationData(), Array.Empty<Guid>());
        Console.WriteLine(await application.ServiceProvider
            .GetRequiredService<ITemplateProcessor>()
            .ProcessTemplateAsync(args[0], data.Placeholders));

        await application.ShutdownAsync();
        return 0;
    }
}
