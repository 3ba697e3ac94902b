// Stand-in for the native types of the CAD host, the C++ standard library and the module's own native
// classes: the layouts that src/Module1.cs reads and writes through pointers, and nothing more.
// An object's first field is the pointer it owns or refers to; 0 means nothing.
namespace std
{
    internal struct _Container_base0 { internal nint _Ptr; }
    internal struct ac { internal nint _Ptr; }
    internal struct bb { internal nint _Ptr; }
    internal struct be { internal nint _Ptr; }
    internal struct bf { internal nint _Ptr; }
    internal struct bh { internal nint _Ptr; internal struct _Bxty { } }
    internal struct bi { internal nint _Ptr; }
    internal struct bj { internal nint _Ptr; internal struct _Bxty { } }
    internal struct bk { internal nint _Ptr; }
    internal struct bl { internal nint _Ptr; }
    internal struct bm { internal nint _Ptr; }
    internal struct bx { internal nint _Ptr; }
    internal struct bz { internal nint _Ptr; }
    internal struct ca { internal nint _Ptr; }
    internal struct cc { internal nint _Ptr; }
    internal struct cd { internal nint _Ptr; }
    internal struct ce { internal nint _Ptr; }
    internal struct cf { internal nint _Ptr; }
    internal struct ch { internal nint _Ptr; }
    internal struct cj { internal nint _Ptr; }
    internal struct cl { internal nint _Ptr; }
    internal struct cm { internal nint _Ptr; }
    internal struct cy { internal nint _Ptr; }
    internal struct da { internal nint _Ptr; }
    internal struct dd { internal nint _Ptr; }
    internal struct dm { internal nint _Ptr; }
    internal struct dn { internal nint _Ptr; }
    internal struct dp { internal nint _Ptr; }
    internal struct dq { internal nint _Ptr; }
    internal struct dr { internal nint _Ptr; }
    internal struct ds { internal nint _Ptr; }
    internal struct dt { internal nint _Ptr; }
    internal struct ee { internal nint _Ptr; }
    internal struct er { internal nint _Ptr; }
    internal struct fi { internal nint _Ptr; }
    internal struct fj { internal nint _Ptr; }
    internal struct gg { internal nint _Ptr; }
    internal struct gh { internal nint _Ptr; }
    internal struct gi { internal nint _Ptr; }
    internal struct gj { internal nint _Ptr; }
    internal struct gk { internal nint _Ptr; }
    internal struct gm { internal nint _Ptr; }
    internal struct gn { internal nint _Ptr; }
    internal struct gx { internal nint _Ptr; }
    internal struct hi { internal nint _Ptr; }
    internal struct hj { internal nint _Ptr; }
    internal struct hl { internal nint _Ptr; }
    internal struct hn { internal nint _Ptr; }
    internal struct hp { internal nint _Ptr; }
    internal struct hq { internal nint _Ptr; }
    internal struct hs { internal nint _Ptr; }
    internal struct ht { internal nint _Ptr; }
    internal struct hu { internal nint _Ptr; internal ulong _Size; }
    internal struct hw { internal nint _Ptr; }
    internal struct hx { internal nint _Ptr; }
    internal struct hz { internal nint _Ptr; }
    internal struct ia { internal nint _Ptr; }
    internal struct ib { internal nint _Ptr; }
    internal struct ic { internal nint _Ptr; }
    internal struct ih { internal nint _Ptr; }
    internal struct ij { internal nint _Ptr; }
    internal struct ik { internal nint _Ptr; }
    internal struct il { internal nint _Ptr; }
    internal struct io { internal nint _Ptr; }
    internal struct ix { internal nint _Ptr; }
    internal struct jf { internal nint _Ptr; }
    internal struct w { internal nint _Ptr; }
    internal struct x { internal nint _Ptr; internal ulong _Size; }
}

internal struct ab { internal nint _Ptr; }
internal struct ay { internal nint _Ptr; }
internal struct ba { internal nint _Ptr; }
internal struct bd { internal nint _Ptr; }
internal struct dx { internal nint _Ptr; }
internal struct dy { internal nint _Ptr; }
internal struct dz { internal nint _Ptr; }
internal struct ea { internal nint _Ptr; }
internal struct eb { internal nint _Ptr; }
internal struct eh { internal nint _Ptr; }
internal struct ei { internal nint _Ptr; }
internal struct ej { internal nint _Ptr; }
internal struct ek { internal nint _Ptr; }
internal struct el { internal nint _Ptr; }
internal struct em { internal nint _Ptr; }
internal struct en { internal nint _Ptr; }
internal struct ep { internal nint _Ptr; }
internal struct eq { internal nint _Ptr; }
internal struct eu { internal nint _Ptr; }
internal struct ev { internal nint _Ptr; }
internal struct ew { internal nint _Ptr; }
internal struct ex { internal nint _Ptr; }
internal struct ey { internal nint _Ptr; }
internal struct ez { internal nint _Ptr; }
internal struct fa { internal nint _Ptr; }
internal struct fb { internal nint _Ptr; }
internal struct fc { internal nint _Ptr; }
internal struct fd { internal nint _Ptr; }
internal struct fe { internal nint _Ptr; }
internal struct ff { internal nint _Ptr; }
internal struct fg { internal nint _Ptr; }
internal struct fh { internal nint _Ptr; }
internal struct fk { internal nint _Ptr; }
internal struct fl { internal nint _Ptr; }
internal struct fm { internal nint _Ptr; }
internal struct fn { internal nint _Ptr; }
internal struct fq { internal nint _Ptr; }
internal struct fr { internal nint _Ptr; }
internal struct fs { internal nint _Ptr; }
internal struct ft { internal nint _Ptr; }
internal struct fu { internal nint _Ptr; }
internal struct fv { internal nint _Ptr; }
internal struct fw { internal nint _Ptr; }
internal struct fx { internal nint _Ptr; }
internal struct jb { internal nint _Ptr; }
internal struct je { internal nint _Ptr; }
internal struct jj { internal nint _Ptr; }
internal struct c { internal nint _Ptr; internal struct __clr_placement_new_t { } }
internal struct d { internal nint _Ptr; internal struct __clr_placement_new_t { } }
internal struct e { internal nint _Ptr; internal struct __clr_placement_new_t { } }

internal struct AcCmColor { internal nint _Ptr; }
internal struct AcRxClass { internal nint _Ptr; }
internal struct AcString { internal nint _Ptr; }
internal struct AecDbObjectId { internal nint _Ptr; }
internal struct AecDbRef { internal nint _Ptr; }
internal struct AecDispCompEnt { internal nint _Ptr; }
internal struct AecGeSegment2d { internal nint _Ptr; }
internal struct AecRmCString { internal nint _Ptr; }
internal struct AecRmCStringArray { internal nint _Ptr; }
internal struct SpaceBoundaryConnectionGeometry { internal nint _Ptr; }
internal struct WritableAcDbObject { internal nint _Ptr; }

namespace ATL
{
    internal struct au { internal nint _Ptr; }
}

namespace gbXML
{
    internal struct Model { internal nint _Ptr; }
    internal struct SBModel { internal nint _Ptr; }
}

namespace OverrideImp
{
    internal struct CCompareColorListHelper { internal nint _Ptr; }
}

internal struct AcGePoint2d { internal double x, y; }
internal struct AcGePoint3d { internal double x, y, z; }
internal struct AcGeVector3d { internal double x, y, z; }
internal struct AcDbObjectId { internal nint _Ptr; }
internal unsafe struct AcGeMatrix3d { internal fixed double entry[16]; }

// AcGe entities: _Ptr is the geometry block (for a 2D curve its start and end point), _Unbounded is 1 for a
// curve without ends.
internal struct AcGeEntity2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeEntity3d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeCurve2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeLineSeg2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeLineSeg3d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeLine3d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGePlane { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeRay2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeCircArc2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeEllipArc2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGePolyline2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGeCompositeCurve2d { internal nint _Ptr; internal long _Unbounded; }
internal struct AcGePointOnCurve2d { internal nint _Ptr; internal long _Unbounded; }

internal struct AecGeRing { internal nint _Ptr; internal int _Count; }
internal struct AcDbDatabase { internal nint _Ptr; internal bool _Flag; }

namespace AModeler
{
    internal struct Point3d { internal double x, y, z; }
    internal struct Face { internal AcGePoint3d origin; internal AcGeVector3d normal; }
}

namespace Acad
{
    /// <summary>
    /// Only eOk exists in this stub, so no status here can report a failure; the real
    /// Acad::ErrorStatus also lists many error codes.
    /// </summary>
    internal enum ErrorStatus { eOk }
}
