/*
 * Adds the signed-in user's id, user name, email and phone number to notification data as Actor
 * placeholders, and adds nothing for unauthenticated requests.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace Ralronia.Abp.Notifications;

public class CurrentUserNotificationDataContributor
    : INotificationDataContributor,
    ITransientDependency
{
    public CurrentUserNotificationDataContributor(ICurrentUser currentUser)
    {
        CurrentUser = currentUser;
    }

    protected ICurrentUser CurrentUser { get; }

    public int GetOrder()
    {
        // Order 10001 places it after any data contributor with a lower order in the provider's
        // sort.
        return 10001;
    }

    public Task<bool> CanContributeAsync(INotificationDataContributorContext context)
    {
        return Task.FromResult(CurrentUser.IsAuthenticated);
    }

    /// <summary>
    /// Lists exactly the four placeholder keys that ContributeAsync writes.
    /// </summary>
    public string[] CanProvide()
    {
        return new string[]
        {
            "ActorUserId",
            "ActorUsername",
            "ActorEmail",
            "ActorMobile"
        };
    }

    public virtual async Task ContributeAsync(INotificationDataContributorContext context)
    {
        // Repeats the authentication check so a direct call, outside the provider, still adds
        // nothing for anonymous users.
        if (await CanContributeAsync(context))
        {
            context.NotificationData.WithPlaceholder("ActorUserId", CurrentUser.Id.ToString()!)
                .WithPlaceholder("ActorUsername", CurrentUser.UserName!)
                .WithPlaceholder("ActorEmail", CurrentUser.Email!)
                .WithPlaceholder("ActorMobile", CurrentUser.PhoneNumber!);
        }
    }
}
