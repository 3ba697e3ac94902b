// Stand-in for the CAD host that src/Module1.cs calls into: its solid modeler, its 2D and 3D geometry and its
// drawing database. A body is a 16-byte block holding the geometry's E_FWGEOMTYPE and a double size; curves
// are straight, their geometry block a start and an end point.
using System;
using System.Collections.Generic;
using Autodesk.Aec.Ifc.Common;
using Autodesk.Aec.Ifc.FrameWork;

internal partial class Module1
{
    private static unsafe AcRxClass* byeClass;

    private static unsafe AcRxClass* bycClass;

    private static unsafe void* NewBody(E_FWGEOMTYPE type, double size)
    {
        void* body = @new(16uL);
        *(E_FWGEOMTYPE*)body = type;
        *(double*)((byte*)body + 8) = size;
        return body;
    }

    internal static unsafe void* CreateBody(FwBlock geo)
    {
        return NewBody(geo.GeometryType, 0.0);
    }

    internal static unsafe void* CreateBody(FwBrepSolid geo)
    {
        return NewBody(geo.GeometryType, 0.0);
    }

    internal static unsafe void* CreateBody(FwCSGSolid geo)
    {
        return NewBody(geo.GeometryType, 0.0);
    }

    internal static unsafe void* CreateBody(FwExtrudedAreaSolid geo)
    {
        return NewBody(geo.GeometryType, 0.0);
    }

    internal static unsafe void* CreateBody(FwRevolvedAreaSolid geo)
    {
        return NewBody(geo.GeometryType, 0.0);
    }

    internal static unsafe void* CreateBody(FwHalfSpaceSolid geo, double dHalfSpaceExtend)
    {
        return NewBody(geo.GeometryType, dHalfSpaceExtend);
    }

    internal static unsafe void* CreateAsmBodyFromFwFaceSetList(List<object> faceSets)
    {
        if (faceSets.Count == 0)
        {
            AppLogger.LogWarning("CreateAsmBodyFromFwFaceSetList: no face sets");
            return null;
        }
        return NewBody(E_FWGEOMTYPE.E_FWGEOMTYPE_BREP_SHELL, faceSets.Count);
    }

    internal static unsafe void Release(AcGeEntity3d* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Release(AcGeEntity2d* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Release(ATL.au* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Release(AcString* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Release(gbXML.Model* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Close(eu* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ev* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ew* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ex* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ey* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ez* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fa* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fb* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fc* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fd* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fe* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ff* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fg* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fh* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fq* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fr* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(fs* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(ft* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(bd* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(jj* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(WritableAcDbObject* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Close(AecDbRef* _This)
    {
        _This->_Ptr = 0;
    }

    internal static unsafe void Copy(AcGeLineSeg2d* _Obj, AcGeLineSeg2d* _Right)
    {
        void* block = @new(32uL);
        memmove(block, (void*)_Right->_Ptr, 32uL);
        _Obj->_Ptr = (nint)block;
        _Obj->_Unbounded = _Right->_Unbounded;
    }

    internal static unsafe AcGeCurve2d* CopyUnbounded(AcGeCurve2d* curve)
    {
        AcGeCurve2d* copy = (AcGeCurve2d*)@new(16uL);
        Copy((AcGeLineSeg2d*)copy, (AcGeLineSeg2d*)curve);
        copy->_Unbounded = 1;
        return copy;
    }

    /// <summary>
    /// Unlike AcGe, whose circular-arc intersection can report two points, this stub treats both
    /// curves as straight lines through the two points in their blocks, so it finds at most one
    /// point and never writes p2.
    /// </summary>
    internal static unsafe void IntersectWith(AcGeCurve2d* curve1, AcGeCurve2d* curve2, int* count, AcGePoint2d* p1, AcGePoint2d* p2)
    {
        AcGePoint2d* a = (AcGePoint2d*)curve1->_Ptr;
        AcGePoint2d* b = (AcGePoint2d*)curve2->_Ptr;
        double rx = a[1].x - a[0].x, ry = a[1].y - a[0].y;
        double sx = b[1].x - b[0].x, sy = b[1].y - b[0].y;
        double qx = b[0].x - a[0].x, qy = b[0].y - a[0].y;
        double denom = rx * sy - ry * sx;
        *count = 0;
        if (denom == 0.0)
        {
            return;
        }
        double t = (qx * sy - qy * sx) / denom;
        double u = (qx * ry - qy * rx) / denom;
        if ((curve1->_Unbounded == 0 && (t < 0.0 || t > 1.0)) || (curve2->_Unbounded == 0 && (u < 0.0 || u > 1.0)))
        {
            return;
        }
        *count = 1;
        p1->x = a[0].x + t * rx;
        p1->y = a[0].y + t * ry;
    }

    internal static unsafe double SignedArea(AecGeRing* ring)
    {
        AcGePoint2d* v = (AcGePoint2d*)ring->_Ptr;
        double area = 0.0;
        for (int i = 0; i < ring->_Count; i++)
        {
            AcGePoint2d* next = v + (i + 1) % ring->_Count;
            area += v[i].x * next->y - next->x * v[i].y;
        }
        return area / 2.0;
    }

    internal static unsafe Acad.ErrorStatus GetSimplePolyline(AcGeCurve2d* curve, double fDeviation, AModeler.Point3d** simplePolyinePoints, int* nPoints, void* _Arg)
    {
        AcGePoint2d* ends = (AcGePoint2d*)curve->_Ptr;
        AModeler.Point3d* points = (AModeler.Point3d*)@new(48uL);
        for (int i = 0; i < 2; i++)
        {
            points[i] = new AModeler.Point3d { x = ends[i].x, y = ends[i].y, z = 0.0 };
        }
        *simplePolyinePoints = points;
        *nPoints = 2;
        return Acad.ErrorStatus.eOk;
    }

    /// <summary>
    /// The x axis follows the arbitrary-axis rule: world y x normal when the normal is near the world z axis,
    /// else world z x normal.
    /// </summary>
    internal static unsafe Acad.ErrorStatus ComputeFaceEcs(AcGeMatrix3d* ecs, AModeler.Face* face, AcGeMatrix3d* matToEcs)
    {
        AcGeVector3d z = face->normal;
        AcGeVector3d x = Math.Abs(z.x) < 1.0 / 64.0 && Math.Abs(z.y) < 1.0 / 64.0
            ? new AcGeVector3d { x = z.z, y = 0.0, z = -z.x }
            : new AcGeVector3d { x = -z.y, y = z.x, z = 0.0 };
        double length = Math.Sqrt(x.x * x.x + x.y * x.y + x.z * x.z);
        x = new AcGeVector3d { x = x.x / length, y = x.y / length, z = x.z / length };
        AcGeVector3d y = new AcGeVector3d { x = z.y * x.z - z.z * x.y, y = z.z * x.x - z.x * x.z, z = z.x * x.y - z.y * x.x };
        double* o = (double*)&face->origin;
        double* m = ecs->entry;
        double* inverse = matToEcs->entry;
        AcGeVector3d* axes = stackalloc AcGeVector3d[3] { x, y, z };
        for (int i = 0; i < 16; i++)
        {
            m[i] = inverse[i] = i == 15 ? 1.0 : 0.0;
        }
        for (int i = 0; i < 3; i++)
        {
            double* axis = (double*)(axes + i);
            for (int j = 0; j < 3; j++)
            {
                m[j * 4 + i] = axis[j];
                inverse[i * 4 + j] = axis[j];
                inverse[i * 4 + 3] -= axis[j] * o[j];
            }
            m[i * 4 + 3] = o[i];
        }
        return Acad.ErrorStatus.eOk;
    }

    internal static unsafe AcRxClass* bye()
    {
        if (byeClass == null)
        {
            byeClass = (AcRxClass*)@new(8uL);
        }
        return byeClass;
    }

    internal static unsafe AcRxClass* byc()
    {
        if (bycClass == null)
        {
            bycClass = (AcRxClass*)@new(8uL);
        }
        return bycClass;
    }

    internal static unsafe bool IsOfClass(AcDbObjectId objectId, AcRxClass* acRXClass)
    {
        return *(AcRxClass**)objectId._Ptr == acRXClass;
    }

    internal static unsafe void bkz(AcDbDatabase* pDb, bool flag)
    {
        pDb->_Flag = flag;
    }
}
