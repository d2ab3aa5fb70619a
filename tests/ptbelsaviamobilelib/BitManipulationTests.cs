/*
 * Sets bits 5 and 63, clears 5, and expects only the top bit to remain, so clearing one flag
 * leaves the others intact.
 */
using pt.belsavia.mobile.lib.Util;
using Xunit;

public class BitManipulationTests
{
    [Fact]
    public void ClearingOneFlagKeepsTheOthers()
    {
        ulong flags = 0;
        BitManipulation.SetBit(ref flags, 5, true);
        BitManipulation.SetBit(ref flags, 63, true);
        BitManipulation.SetBit(ref flags, 5, false);
        Assert.Equal(1UL << 63, flags);
        Assert.True(BitManipulation.GetBit(flags, 63));
        Assert.False(BitManipulation.GetBit(flags, 5));
    }
}
