/*
 * Checks Module1's low-level memory routines: bounded moves that report failure through both the
 * return value and errno, element copies into pinned or stack buffers, sized native allocation,
 * and string size counting. The codes asserted are 22 for a null destination and 34 for a source
 * larger than its destination.
 */
using System;
using Xunit;

public class MemoryTests
{
    [Fact]
    public unsafe void MemmoveSChecksBoundsSetsErrnoAndCopiesOverlappingRanges()
    {
        Assert.Equal(0, Module1.memmove_s(null, 0uL, null, 0uL));
        long[] buffer = { 1, 2, 3, 4 };
        fixed (long* p = buffer)
        {
            Assert.Equal(22, Module1.memmove_s(null, 8uL, p, 8uL));
            Assert.Equal(22, *Module1._errno());
            Assert.Equal(34, Module1.memmove_s(p, 8uL, p + 1, 16uL));
            Assert.Equal(34, *Module1._errno());
            // This is an overlapping move of three longs one slot to the right, which turns
            // {1,2,3,4} into {1,1,2,3}, whereas a forward element-by-element copy would give
            // {1,1,1,1}.
            Assert.Equal(0, Module1.memmove_s(p + 1, 24uL, p, 24uL));
        }
        Assert.Equal(new long[] { 1, 1, 2, 3 }, buffer);
    }

    [Fact]
    public unsafe void CopyElementsOnATooSmallDestinationKeepsItForTheSameBufferAndClearsItOtherwise()
    {
        AcGePoint3d* source = stackalloc AcGePoint3d[3];
        AcGePoint3d* dest = stackalloc AcGePoint3d[2];
        dest[0] = dest[1] = new AcGePoint3d { x = 7, y = 7, z = 7 };
        *Module1._errno() = 0;
        // With true, dest keeps its old contents after the range error, while with false both of
        // its elements are zeroed.
        Module1.CopyElements(dest, 2, source, 3, true);
        Assert.Equal(34, *Module1._errno());
        Assert.Equal(7.0, dest[1].z);
        *Module1._errno() = 0;
        Module1.CopyElements(dest, 2, source, 3, false);
        Assert.Equal(34, *Module1._errno());
        Assert.Equal(0.0, dest[0].x);
        Assert.Equal(0.0, dest[1].z);
    }

    [Fact]
    public unsafe void CopyElementsCopiesAllItsInts()
    {
        int[] source = { 1, 2, 3 };
        int[] dest = new int[3];
        fixed (int* s = source, d = dest)
        {
            Module1.CopyElements(d, 3, s, 3, false);
        }
        Assert.Equal(source, dest);
    }

    [Fact]
    public unsafe void AllocateAndAllocateForCapacityGiveNativeBlocks()
    {
        Assert.True(Module1.Allocate(0uL) == null);
        void* small = Module1.Allocate(16uL);
        void* large = Module1.Allocate(8192uL);
        Assert.True(small != null && large != null);
        Module1.Deallocate(small, 16uL);
        Module1.Deallocate(large, 8192uL);

        ulong capacity = 15;
        // A requested capacity of 15 comes back unchanged, and the test then frees the block as 32
        // bytes.
        char* text = Module1.AllocateForCapacity((std.bm*)null, &capacity);
        Assert.True(text != null);
        Assert.Equal(15uL, capacity);
        Module1.Deallocate(text, 32uL);

        Assert.Throws<OutOfMemoryException>(() =>
        {
            // A capacity this close to ulong.MaxValue cannot be met and surfaces as
            // OutOfMemoryException.
            ulong huge = ulong.MaxValue - 1;
            Module1.AllocateForCapacity((std.bm*)null, &huge);
        });
    }

    [Fact]
    public unsafe void CalcRequiredSizeCountsTheTerminator()
    {
        Assert.Equal(0u, Module1.calcRequiredSize(null));
        fixed (byte* text = "abc\0"u8)
        {
            Assert.Equal(4u, Module1.calcRequiredSize((sbyte*)text));
        }
    }
}
