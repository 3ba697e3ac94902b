// Converts three framework geometries into solid-modeler bodies and counts the wide characters a string needs.
using System;
using Autodesk.Aec.Ifc.Common;
using Autodesk.Aec.Ifc.FrameWork;

unsafe
{
    FwGeometry[] geometries =
    {
        new FwBlock { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_BLOCK },
        new FwHalfSpaceSolid { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_HALFSPACE_SOLID_BOX },
        new FwGeometry { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_CONE },
    };
    // The third entry is a plain FwGeometry rather than a subclass, and the tests expect
    // FwException for such a cone instead of a body.
    foreach (FwGeometry geo in geometries)
    {
        try
        {
            void* body = Module1.CreateAecAcisBodyFromFwGeometry(geo, 10.0);
            // The kind is read at offset 0 and the size at offset 8; for the half-space box the
            // size is the 10.0 passed in.
            Console.WriteLine($"{*(E_FWGEOMTYPE*)body} size {*(double*)((byte*)body + 8)}");
            // 16 matches the block size that NewBody allocates for a body.
            Module1.delete(body, 16uL);
        }
        catch (FwException ex)
        {
            Console.WriteLine(ex.Message);
        }
    }
    fixed (byte* text = "abc\0"u8)
    {
        Console.WriteLine($"calcRequiredSize(\"abc\") = {Module1.calcRequiredSize((sbyte*)text)}");
    }
}
