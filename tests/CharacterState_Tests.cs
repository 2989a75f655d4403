using System.Collections.Generic;
using T3GameClient;
using Xunit;

// The character state word of T3GameClient.Propertis, as the entity gets it from the server
// (64 flag bits, SetValue each time it changes): the state checks read their bits and the
// change callback fires once for each bit that moved (named by its bit: a state bit has two names).
[Collection("Engine, own setup")]
public class CharacterState_Tests
{
    [Fact]
    public void StateWordSetsTheFlagsAndReportsOnlyChangedBits()
    {
        Propertis properties = new Propertis();
        List<string> changes = new List<string>();
        properties.OnPropertyChanged = delegate (TProperty property, bool value)
        {
            changes.Add((int)property + "=" + value);
        };

        // Giddy (bit 32), tied (36) and sent flying (62), across both 32-bit halves.
        properties.SetValue((1L << 32) | (1L << 36) | (1L << 62));

        Assert.True(properties.IsGiddyState());
        Assert.True(properties.IsTieState());
        Assert.True(properties.IsHitFly());
        Assert.False(properties.IsSleepState());
        Assert.False(properties.IsHitDown());
        Assert.Equal(new[] { "32=True", "36=True", "62=True" }, changes);

        // Only the bits that differ from the last word are reported.
        changes.Clear();
        properties.SetValue((1L << 32) | (1L << 33));

        Assert.True(properties.IsSleepState());
        Assert.False(properties.IsTieState());
        Assert.Equal(new[] { "33=True", "36=False", "62=False" }, changes);
    }
}
