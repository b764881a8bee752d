/*
 * Checks that ActorResolution.IsUnresolved counts a null, empty or whitespace-only name, or the
 * Unresolved sentinel itself, as unresolved, and an ordinary name as resolved.
 */
using LANBEREX.VendorContext.Core.Authorization;

namespace LANBEREX.VendorContext.Core.Tests;

public class ActorResolutionTests
{
    [Theory]
    [InlineData(null, true)]
    [InlineData("", true)]
    [InlineData("  ", true)]
    [InlineData(ActorResolution.Unresolved, true)]
    [InlineData("alice", false)]
    public void BlankOrSentinelActorIsUnresolved(string? actorName, bool unresolved)
        => Assert.Equal(unresolved, ActorResolution.IsUnresolved(actorName));
}
