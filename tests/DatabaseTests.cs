/*
 * Checks Module1's database helpers: for an id pointing at the object from bye, aha answers true
 * and ahb false, and acv clears a database's flag.
 */
using Xunit;

public class DatabaseTests
{
    [Fact]
    public unsafe void AhaAndAhbCheckTheObjectsClass()
    {
        nint obj = (nint)Module1.bye();
        AcDbObjectId id = new AcDbObjectId { _Ptr = (nint)(&obj) };
        Assert.True(Module1.aha(id));
        Assert.False(Module1.ahb(id));
    }

    [Fact]
    public unsafe void AcvClearsTheDatabasesFlag()
    {
        AcDbDatabase db = new AcDbDatabase { _Flag = true };
        Module1.acv(&db);
        Assert.False(db._Flag);
    }
}
