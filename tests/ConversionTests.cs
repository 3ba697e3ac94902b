/*
 * Checks the conversion entry point: a block and a half-space box come back as bodies tagged with
 * their kind, and the box carries the 5.0 extent as its size. A plain FwGeometry cone raises
 * FwException with message code 1004, and a Brep shell with no face sets gives null and raises the
 * warning count by two.
 */
using Autodesk.Aec.Ifc.Common;
using Autodesk.Aec.Ifc.Customized;
using Autodesk.Aec.Ifc.FrameWork;
using Xunit;

public class ConversionTests
{
    [Fact]
    public unsafe void ConvertsSupportedKindsAndWrapsTheRest()
    {
        void* block = Module1.CreateAecAcisBodyFromFwGeometry(new FwBlock { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_BLOCK }, 0.0);
        Assert.Equal(E_FWGEOMTYPE.E_FWGEOMTYPE_BLOCK, *(E_FWGEOMTYPE*)block);

        void* box = Module1.CreateAecAcisBodyFromFwGeometry(new FwHalfSpaceSolid { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_HALFSPACE_SOLID_BOX }, 5.0);
        Assert.Equal(E_FWGEOMTYPE.E_FWGEOMTYPE_HALFSPACE_SOLID_BOX, *(E_FWGEOMTYPE*)box);
        Assert.Equal(5.0, *(double*)((byte*)box + 8));

        var cone = new FwGeometry { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_CONE };
        var ex = Assert.Throws<FwException>(() => { Module1.CreateAecAcisBodyFromFwGeometry(cone, 0.0); });
        Assert.Equal(Utils.GetMessageFromCode(1004, new object[] { "CmStream", "CreateAecAcisBodyFromFwGeometry()" }), ex.Message);

        int warnings = AppLogger.GetMessageStackWarningCount();
        // The shell's FaceSets list is never filled, so it is empty here.
        Assert.True(Module1.CreateAecAcisBodyFromFwGeometry(new FwBrepShell { GeometryType = E_FWGEOMTYPE.E_FWGEOMTYPE_BREP_SHELL }, 0.0) == null);
        Assert.Equal(warnings + 2, AppLogger.GetMessageStackWarningCount());
    }
}
