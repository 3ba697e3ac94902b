/*
 * Checks the container members on two-byte blocks from Module1.@new: copy assignment gives the
 * target a separate block with the source's bytes, self-assignment keeps the block, move
 * assignment hands the block over and zeroes the source, and release sets the first field to 0,
 * also when it already is 0.
 */
using Xunit;

public class ContainerTests
{
    /// <summary>
    /// Both bytes are set to value, so whichever byte a check reads shows which block the contents
    /// came from.
    /// </summary>
    private static unsafe std.hu Block(byte value)
    {
        byte* block = (byte*)Module1.@new(2uL);
        block[0] = block[1] = value;
        return new std.hu { _Ptr = (nint)block, _Size = 2 };
    }

    [Fact]
    public unsafe void AssignmentCopiesOrMovesAndSurvivesSelfAssignment()
    {
        std.hu target = Block(1);
        std.hu source = Block(9);
        Module1.Assign(&target, &source);
        Assert.NotEqual(source._Ptr, target._Ptr);
        Assert.Equal(2uL, target._Size);
        Assert.Equal(9, ((byte*)target._Ptr)[1]);

        nint kept = target._Ptr;
        Module1.Assign(&target, &target);
        Assert.Equal(kept, target._Ptr);

        nint moved = source._Ptr;
        Module1.MoveAssign(&target, &source);
        Assert.Equal(moved, target._Ptr);
        Assert.Equal(0, source._Ptr);
        Assert.Equal(0uL, source._Size);

        std.x x = new std.x { _Ptr = target._Ptr, _Size = target._Size };
        Module1.Assign(&x, &x);
        Assert.Equal(moved, x._Ptr);
        Assert.Equal(9, ((byte*)x._Ptr)[0]);
    }

    [Fact]
    public unsafe void ReleaseClearsWhatItOwnsOrRefersTo()
    {
        std.ca container = new std.ca { _Ptr = (nint)Module1.@new(8uL) };
        Module1.Destroy(&container);
        Assert.Equal(0, container._Ptr);

        std.cy empty = default;
        Module1.Destroy(&empty);
        Assert.Equal(0, empty._Ptr);

        // 1234 is not a block from @new, so this passes only if Destroy on a dx clears the field
        // without freeing what it points to.
        dx pointer = new dx { _Ptr = 1234 };
        Module1.Destroy(&pointer);
        Assert.Equal(0, pointer._Ptr);
    }
}
