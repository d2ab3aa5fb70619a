using TelraNix;
using Xunit;

// Runs alone: it writes the printer settings that the other print tests read.
[CollectionDefinition("Printer", DisableParallelization = true)]
public class PrinterCollection { }

[Collection("Printer")]
public class PrintInitSequenceTests
{
    [Fact]
    public void GraphicPrinterReadsTheInitSequenceTheConfigurationStores()
    {
        // The configuration screen stores the sequence where the ASCII printer keeps it.
        Assert.True(new PrnAscii().SetInitSequence(true));
        Assert.Equal("\u001BC0\u001Bg", new PrnGraphic().GetInitSequence());
        Assert.True(new PrnAscii().SetInitSequence(false));
    }
}
