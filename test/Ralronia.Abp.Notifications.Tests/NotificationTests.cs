/*
 * Tests of the notification library that start an ABP application for AbpNotificationsModule, take
 * the provider and template processor from its container, and sign users in through
 * Thread.CurrentPrincipal. Each test starts its own application through StartAsync and disposes it
 * with using. Two private contributors, added through the creation options, check that
 * contributors run by their GetOrder value and that a refusing contributor is skipped.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Xunit;

namespace Ralronia.Abp.Notifications.Tests;

/// <summary>
/// Reaches the library as an application does: an ABP application for AbpNotificationsModule, the
/// services from its container, and the user signed in through Thread.CurrentPrincipal.
/// </summary>
public class NotificationTests
{
    /// <summary>
    /// The placeholders a signed-in user gets, and the ones that must all be absent for an
    /// anonymous call.
    /// </summary>
    private static readonly string[] ActorKeys = { "ActorUserId", "ActorUsername", "ActorEmail", "ActorMobile" };

    [Fact]
    public async Task NotificationData_GetsTheActorPlaceholdersOnlyForASignedInUser()
    {
        using var application = await StartAsync();
        var provider = application.ServiceProvider.GetRequiredService<INotificationDataProvider>();
        var id = SignIn("alice", "alice@example.com", "555-0100");
        var data = new NotificationData();

        // The provider fills the NotificationData it was given and returns that same instance, as
        // Assert.Same checks.
        var result = await provider.GetNotificationDataAsync("Test", data, Array.Empty<Guid>());

        Assert.Same(data, result);
        // The user id is stored as text, so it is compared with the string form of the Guid
        // returned by SignIn.
        Assert.Equal(id.ToString(), data.Placeholders["ActorUserId"]);
        Assert.Equal("alice", data.Placeholders["ActorUsername"]);
        Assert.Equal("alice@example.com", data.Placeholders["ActorEmail"]);
        Assert.Equal("555-0100", data.Placeholders["ActorMobile"]);

        // A null principal makes CurrentUser.IsAuthenticated false through its null checks, so no
        // actor placeholder may be added.
        Thread.CurrentPrincipal = null;
        var anonymous = await provider.GetNotificationDataAsync("Test", new NotificationData(), Array.Empty<Guid>());
        Assert.All(ActorKeys, key => Assert.False(anonymous.Placeholders.ContainsKey(key)));
    }

    [Fact]
    public async Task Template_IsFilledFromThePlaceholdersAndTheDate()
    {
        using var application = await StartAsync();
        var processor = application.ServiceProvider.GetRequiredService<ITemplateProcessor>();

        var text = await processor.ProcessTemplateAsync(
            "Hello {ActorUsername}, {Date:yyyy}",
            new Dictionary<string, object> { ["ActorUsername"] = "alice" });

        // The "{Date:yyyy}" token is formatted from the current date, so the expected text is
        // built from DateTime.Now.Year.
        Assert.Equal($"Hello alice, {DateTime.Now.Year}", text);
    }

    [Fact]
    public async Task Contributors_RunByAscendingOrderWhateverTheirRegistration_AndSkipWhenTheyCannot()
    {
        // Registered before the module's own contributors; the signature one must still run after
        // the actor contributor.
        using var application = await StartAsync(options =>
        {
            options.Services.AddTransient<INotificationDataContributor, SignatureContributor>();
            options.Services.AddTransient<INotificationDataContributor, RefusingContributor>();
        });
        SignIn("alice", "alice@example.com", "555-0100");
        var data = await application.ServiceProvider.GetRequiredService<INotificationDataProvider>()
            .GetNotificationDataAsync("Test", new NotificationData(), Array.Empty<Guid>());

        // RefusingContributor answers false from CanContributeAsync, so its key being absent shows
        // that ContributeAsync was never called.
        Assert.False(data.Placeholders.ContainsKey(RefusingContributor.Key));
        // The signature holds the username, and its "{Date:...}" token is formatted after the
        // default contributor has put it into the text.
        var text = await application.ServiceProvider.GetRequiredService<ITemplateProcessor>()
            .ProcessTemplateAsync("{Signature}", data.Placeholders);
        // For example, "{Signature}" becomes "alice {Date:yyyy}", and its date token then becomes
        // the current year.
        Assert.Equal($"alice {DateTime.Now.Year}", text);
    }

    [Fact]
    public async Task Template_KeepsAnUnknownKeyAndEmptiesANullValue()
    {
        using var application = await StartAsync();

        var text = await application.ServiceProvider.GetRequiredService<ITemplateProcessor>()
            .ProcessTemplateAsync("[{Unknown}][{Empty}]", new Dictionary<string, object> { ["Empty"] = null! });

        // An unknown key is left as written, braces included, while a key whose value is null is
        // replaced by an empty string.
        Assert.Equal("[{Unknown}][]", text);
    }

    [Fact]
    public async Task Template_WithAnInvalidDateFormat_ThrowsFormatException()
    {
        using var application = await StartAsync();
        var processor = application.ServiceProvider.GetRequiredService<ITemplateProcessor>();

        // "Q" is not a valid .NET date format string, so formatting the date throws
        // FormatException.
        await Assert.ThrowsAsync<FormatException>(
            () => processor.ProcessTemplateAsync("{Date:Q}", new Dictionary<string, object>()));
    }

    /// <summary>
    /// The options action lets a test register extra services before the application is
    /// initialized, and the caller disposes the returned application.
    /// </summary>
    private static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(
        Action<AbpApplicationCreationOptions>? optionsAction = null)
    {
        var application = await AbpApplicationFactory.CreateAsync<AbpNotificationsModule>(optionsAction);
        await application.InitializeAsync();
        return application;
    }

    /// <summary>
    /// Sets the four claims CurrentUser reads and returns the fresh id, so a test can compare it
    /// with the ActorUserId placeholder.
    /// </summary>
    private static Guid SignIn(string userName, string email, string mobile)
    {
        var id = Guid.NewGuid();
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
        {
            new Claim(ClaimTypes.NameIdentifier, id.ToString()),
            new Claim(ClaimTypes.Name, userName),
            new Claim(ClaimTypes.Email, email),
            new Claim(ClaimTypes.MobilePhone, mobile)
        }, "Test"));
        return id;
    }

    /// <summary>
    /// Runs after the actor contributor and builds a placeholder from what it added.
    /// </summary>
    private class SignatureContributor : INotificationDataContributor
    {
        /// <summary>
        /// This order value is meant to be higher than that of the contributor that adds
        /// ActorUsername, so the placeholder already exists when this contributor runs.
        /// </summary>
        public int GetOrder() => 20000;

        public Task<bool> CanContributeAsync(INotificationDataContributorContext context) => Task.FromResult(true);

        public string[] CanProvide() => new[] { "Signature" };

        public Task ContributeAsync(INotificationDataContributorContext context)
        {
            // If ActorUsername is missing, userName stays null and the signature becomes "
            // {Date:yyyy}" with a leading space.
            context.NotificationData.Placeholders.TryGetValue("ActorUsername", out var userName);
            context.NotificationData.WithPlaceholder("Signature", userName + " {Date:yyyy}");
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Says it cannot contribute, so the provider must not call ContributeAsync.
    /// </summary>
    private class RefusingContributor : INotificationDataContributor
    {
        public const string Key = "Refused";

        /// <summary>
        /// Its ContributeAsync would add Key with the value "ran", so the key appearing in the data
        /// would show the provider ignored CanContributeAsync.
        /// </summary>
        public int GetOrder() => 0;

        public Task<bool> CanContributeAsync(INotificationDataContributorContext context) => Task.FromResult(false);

        public string[] CanProvide() => new[] { Key };

        public Task ContributeAsync(INotificationDataContributorContext context)
        {
            context.NotificationData.WithPlaceholder(Key, "ran");
            return Task.CompletedTask;
        }
    }
}
