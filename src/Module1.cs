/*
 * Provides static helpers for turning FwGeometry objects into native bodies and for handling
 * native memory and objects. CreateAecAcisBodyFromFwGeometry reads the geometry's GeometryType,
 * casts it to the matching concrete class and hands it to a CreateBody overload. It wraps any
 * FwException in a new one that carries a coded message. The CopyElements overloads turn element
 * counts into byte sizes and pass them to memcpy_s or memmove_s, and both of those end in the
 * bounds checks of memmove_s. The Destroy, DeletingDestroy and FreeNode overloads release native
 * objects through Release, Tidy, Close, delete or Deallocate, and the static constructor runs
 * _AfxInitManaged and then registers Shutdown with _atexit_m.
 */
using System.Runtime.InteropServices;
using Autodesk.Aec.Ifc.Common;
using Autodesk.Aec.Ifc.Customized;
using Autodesk.Aec.Ifc.FrameWork;

internal partial class Module1
{
    /// <summary>
    /// Returns the native body pointer produced by the CreateBody overload that matches geo's type
    /// tag. Tags that reach a break, and tags with no case at all, fall through to the throw after
    /// the switch. An FwException raised inside the try, including that one, is logged and then
    /// replaced by a new FwException carrying the code 1004 message. Exceptions of other types are
    /// not caught here. Whatever the outcome, the finally block checks whether the logger gained
    /// warnings during the call.
    /// </summary>
    internal static unsafe void* CreateAecAcisBodyFromFwGeometry(FwGeometry geo, double dHalfSpaceExtend)
    {
        // The logger's warning count on entry; the finally block compares against it to tell
        // whether this call added any warning.
        int messageStackWarningCount = AppLogger.GetMessageStackWarningCount();
        try
        {
            // Each matching case casts geo to the class its tag names, so the tag must agree with
            // the object's runtime class. If it does not, the cast throws InvalidCastException,
            // which the FwException catch below does not handle.
            switch (geo.GeometryType)
            {
                case E_FWGEOMTYPE.E_FWGEOMTYPE_BLOCK:
                    FwBlock block = (FwBlock)geo;
                    return CreateBody(block);

                case E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_CONE:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_CONE_HQ:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_CYLINDER:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_CYLINDER_HQ:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_SPHERE:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_ELLIPTIC_SPHERE_HQ:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_FRUSTUM_ELLIPTIC_CONE:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_FRUSTUM_ELLIPTIC_CONE_HQ:
                    // No conversion is offered for these elliptic tags; break leaves the switch
                    // and lands on the throw below.
                    break;

                case E_FWGEOMTYPE.E_FWGEOMTYPE_BREPSOLID:
                    FwBrepSolid solid = (FwBrepSolid)geo;
                    return CreateBody(solid);

                case E_FWGEOMTYPE.E_FWGEOMTYPE_CSGSOLID:
                    FwCSGSolid csg = (FwCSGSolid)geo;
                    return CreateBody(csg);

                case E_FWGEOMTYPE.E_FWGEOMTYPE_HALFSPACE_SOLID:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_HALFSPACE_SOLID_BOX:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_HALFSPACE_SOLD_POLYGONALBOUNDED:
                    FwHalfSpaceSolid halfspace = (FwHalfSpaceSolid)geo;
                    // Half-space solids are unbounded; dHalfSpaceExtend is passed on so CreateBody can
                    // give them a finite size.
                    return CreateBody(halfspace, dHalfSpaceExtend);

                case E_FWGEOMTYPE.E_FWGEOMTYPE_EXTRUDED_AREASOLID:
                    FwExtrudedAreaSolid extruded = (FwExtrudedAreaSolid)geo;
                    return CreateBody(extruded);

                case E_FWGEOMTYPE.E_FWGEOMTYPE_REVOLVED_AREASOLID:
                    FwRevolvedAreaSolid revolved = (FwRevolvedAreaSolid)geo;
                    return CreateBody(revolved);

                // These solid tags also have no conversion here and reach the same throw.
                case E_FWGEOMTYPE.E_FWGEOMTYPE_POLYHEDRON_SOLID:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_RTO_BOX:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_RIGHT_CIRCULAR_CONE:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_RIGHT_CIRCULAR_CONE_HQ:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_RIGHT_CIRCULAR_CYLINDER:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_RIGHT_CIRCULAR_CYLINDER_HQ:
                case E_FWGEOMTYPE.E_FWGEOMTYPE_RIGHT_CIRCULAR_SPHERE:
                    break;

                case E_FWGEOMTYPE.E_FWGEOMTYPE_BREP_SHELL:
                    FwBrepShell shell = (FwBrepShell)geo;
                    return CreateBody(shell);
            }
            // Reached only for tags without a conversion. The catch block below turns this 1002
            // message into the 1004 one after logging it.
            throw new FwException(Utils.GetMessageFromCode(1002, new object[]
            {
                "CmStream",
                "CreateAecAcisBodyFromFwGeometry()"
            }));
        }
        catch (FwException ex)
        {
            string messageFromCode = Utils.GetMessageFromCode(1004, new object[]
            {
                "CmStream",
                "CreateAecAcisBodyFromFwGeometry()"
            });
            // The incoming exception is kept only in the log, because the exception that leaves
            // the method carries just the 1004 text.
            AppLogger.LogException(ex);
            throw new FwException(messageFromCode);
        }
        finally
        {
            // Runs on success and on failure alike. For example, a warning count of 3 on entry and
            // 4 here adds one more warning that names this method, and an unchanged count adds
            // nothing.
            if (messageStackWarningCount != AppLogger.GetMessageStackWarningCount())
            {
                AppLogger.LogWarning(Utils.GetMessageFromCode(1002, new object[]
                {
                    "CmStream",
                    "CreateAecAcisBodyFromFwGeometry()"
                }));
            }
        }
    }

    /// <summary>
    /// A shell is converted by giving its FaceSets to CreateAsmBodyFromFwFaceSetList, and that
    /// call's pointer is returned unchanged.
    /// </summary>
    internal static unsafe void* CreateBody(FwBrepShell brep)
    {
        return CreateAsmBodyFromFwFaceSetList(brep.FaceSets);
    }

    /// <summary>
    /// 3D geometry entities are released through their AcGeEntity3d base, so these overloads only
    /// differ in the cast.
    /// </summary>
    internal static unsafe void Destroy(AcGeLine3d* line)
    {
        Release((AcGeEntity3d*)line);
    }

    internal static unsafe void Destroy(AcGePlane* plane)
    {
        Release((AcGeEntity3d*)plane);
    }

    internal static unsafe void Destroy(std.ac* _This)
    {
        Tidy(_This);
    }

    /// <summary>
    /// Copies nCount points into a buffer of nBufLen points, with each point taking 24 bytes (three
    /// doubles); 10 points are therefore checked as 240 bytes against nBufLen * 24. A count of zero
    /// or less does nothing. bSameBuffer picks the overlap-tolerant memmove_s path; otherwise memcpy_s is used.
    /// </summary>
    internal static unsafe void CopyElements(AcGePoint3d* pDest, int nBufLen, AcGePoint3d* pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        // Returning before any multiplication matters because a negative nCount cast to ulong
        // would wrap round to an enormous byte count.
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            // For example, with nBufLen 4 and nCount 5, memmove_s sees 96 bytes of room against
            // 120 bytes of source, returns 34 and copies nothing.
            memmove_s(pDest, (ulong)nBufLen * 24uL, pSource, (ulong)nCount * 24uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 24uL, pSource, (ulong)nCount * 24uL);
    }

    /// <summary>
    /// Stores the pointer value read from _Ptr into _Obj; only the pointer moves, not the data it
    /// points to.
    /// </summary>
    internal static unsafe void ConstructPointer(void** _Obj, void** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    internal static unsafe ulong MaxSize(std.ac* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe void* Allocate(ulong _Bytes)
    {
        // A request for zero bytes yields null without reaching either allocator.
        if (_Bytes == 0L)
        {
            return null;
        }
        // Requests of 4096 bytes or more go to AllocateAligned and smaller ones to the plain operator new, so
        // the matching release has to go through the same size split.
        if (_Bytes >= 4096)
        {
            return AllocateAligned(_Bytes);
        }
        return @new(_Bytes);
    }

    /// <summary>
    /// Checks the arguments before calling memmove and returns 0 on success or the error code it
    /// also stored in errno. CopyElements uses it for same-buffer moves, and memcpy_s uses it for
    /// all of its checking.
    /// </summary>
    internal static unsafe int memmove_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // A zero-length request succeeds before any pointer is checked, so null pointers with size
        // 0 still return 0.
        if (_SourceSize == 0L)
        {
            return 0;
        }
        // Each failure path follows the same order: it sets errno, calls
        // _invalid_parameter_noinfo, then returns the code it stored.
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // Both sizes are in bytes. For example, a 16-byte destination with a 24-byte source fails
        // with 34, and nothing is moved.
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        // memmove allows the source and destination ranges to overlap, which is why the
        // same-buffer CopyElements paths come here.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    internal static unsafe void Destroy(AecRmCString* _This)
    {
        Release((ATL.au*)_This);
    }

    internal static unsafe void Destroy(ay* _This)
    {
        Tidy(_This);
    }

    /// <summary>
    /// Same pattern for ints at 4 bytes each; the same-buffer path goes through memmove_s and the other
    /// through memcpy_s.
    /// </summary>
    internal static unsafe void CopyElements(int* pDest, int nBufLen, int* pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 4uL, pSource, (ulong)nCount * 4uL);
            return;
        }
        // For example, 3 ints into a buffer of 2 gives memcpy_s 12 bytes against 8 bytes. The 8
        // destination bytes are cleared and 34 is returned.
        memcpy_s(pDest, (ulong)nBufLen * 4uL, pSource, (ulong)nCount * 4uL);
    }

    internal static unsafe void Destroy(WritableAcDbObject* _This)
    {
        Close(_This);
    }

    internal static unsafe void Destroy(AcString* _This)
    {
        Release(_This);
    }

    /// <summary>
    /// Object ids are copied as 8-byte values through the same memmove_s/memcpy_s split.
    /// </summary>
    internal static unsafe void CopyElements(AcDbObjectId* pDest, int nBufLen, AcDbObjectId* pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
    }

    /// <summary>
    /// These placement delete overloads have empty bodies, so calling them frees nothing.
    /// </summary>
    internal static unsafe void delete(void* _Ptr, void* _Place, d.__clr_placement_new_t _Tag)
    {
    }

    /// <summary>
    /// Always returns 0, and the static constructor ignores the value.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Registers Shutdown to run when the module shuts down.
    /// </summary>
    internal static unsafe void RegisterShutdown()
    {
        // Passes the address of Shutdown to _atexit_m. Shutdown has an empty body, so the
        // registered step does nothing when it runs.
        _atexit_m((delegate*<void>)&Shutdown);
    }

    /// <summary>
    /// These Destroy overloads have empty bodies, so nothing is released for these types.
    /// </summary>
    internal static unsafe void Destroy(std.bi* _Al)
    {
    }

    internal static unsafe void Destroy(std.bk* _Al)
    {
    }

    internal static unsafe void Destroy(std.bj._Bxty* _This)
    {
    }

    internal static unsafe void Destroy(std.bh._Bxty* _This)
    {
    }

    /// <summary>
    /// Allocates room for one element more than *_Capacity, at two bytes per element. The capacity
    /// is raised by one for the size computation and lowered again afterwards, so the caller sees
    /// its value unchanged. For example, a capacity of 15 allocates 16 chars, or 32 bytes.
    /// </summary>
    internal static unsafe char* AllocateForCapacity(std.bm* _Al, ulong* _Capacity)
    {
        *(long*)_Capacity = *(long*)_Capacity + 1;
        ulong count = (ulong)(*(long*)_Capacity);
        // The count is checked before it is doubled into bytes, so any value above 2^63 - 1 goes
        // to ThrowBadArrayNewLength() rather than wrapping round in the multiplication.
        if (count > long.MaxValue)
        {
            ThrowBadArrayNewLength();
        }
        // The size split in Allocate applies here. A capacity of 2047 becomes 2048 chars, or 4096
        // bytes, the smallest size sent to AllocateAligned, while 2046 gives 4094 bytes and the
        // plain operator new.
        void* result = Allocate(count * 2);
        *(long*)_Capacity = *(long*)_Capacity + -1;
        return (char*)result;
    }

    internal static unsafe void ConstructPointer(char** _Obj, char** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    /// <summary>
    /// Same bump-and-restore of *_Capacity, but at one byte per element, so a capacity of 15
    /// requests 16 bytes from Allocate.
    /// </summary>
    internal static unsafe sbyte* AllocateForCapacity(std.bl* _Al, ulong* _Capacity)
    {
        *(long*)_Capacity = *(long*)_Capacity + 1;
        void* result = Allocate((ulong)(*(long*)_Capacity));
        *(long*)_Capacity = *(long*)_Capacity + -1;
        return (sbyte*)result;
    }

    internal static unsafe void ConstructPointer(sbyte** _Obj, sbyte** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    /// <summary>
    /// Has no same-buffer choice: every positive count goes through memcpy_s.
    /// </summary>
    internal static unsafe void CopyElements(AcDbObjectId* pDest, int nBufLen, AcDbObjectId* pSource, int nCount)
    {
        if (nCount > 0)
        {
            memcpy_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
        }
    }

    internal static unsafe ulong MaxSize(std.w* _Al)
    {
        return 9223372036854775806uL;
    }

    internal static unsafe ulong MaxSize(std.x* _This)
    {
        return long.MaxValue;
    }

    internal static unsafe void Destroy(std.ce* _This)
    {
        Tidy((std.cl*)_This);
    }

    /// <summary>
    /// The entity is always released first. Bit 0 of _Flags then decides whether its 16 bytes of
    /// storage are freed as well. The same pointer is returned either way, so after a freeing call
    /// it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeletingDestroy(AcGeCompositeCurve2d* _This, uint _Flags)
    {
        Release((AcGeEntity2d*)_This);
        // Only bit 0 is tested, so _Flags 3 frees while _Flags 2 only releases.
        if ((1 & _Flags) != 0)
        {
            delete(_This, 16uL);
        }
        return _This;
    }

    /// <summary>
    /// Same release-then-optional-free sequence as the overload above; only the type differs.
    /// </summary>
    internal static unsafe void* DeletingDestroy(AcGePolyline2d* _This, uint _Flags)
    {
        Release((AcGeEntity2d*)_This);
        if ((1 & _Flags) != 0)
        {
            delete(_This, 16uL);
        }
        return _This;
    }

    internal static unsafe void* DeletingDestroy(AcGeRay2d* _This, uint _Flags)
    {
        Release((AcGeEntity2d*)_This);
        if ((1 & _Flags) != 0)
        {
            delete(_This, 16uL);
        }
        return _This;
    }

    internal static unsafe void Destroy(AcGeRay2d* _This)
    {
        Release((AcGeEntity2d*)_This);
    }

    internal static unsafe void* DeletingDestroy(AcGeEllipArc2d* _This, uint _Flags)
    {
        Release((AcGeEntity2d*)_This);
        if ((1 & _Flags) != 0)
        {
            delete(_This, 16uL);
        }
        return _This;
    }

    internal static unsafe void* DeletingDestroy(AcGeCircArc2d* _This, uint _Flags)
    {
        Release((AcGeEntity2d*)_This);
        if ((1 & _Flags) != 0)
        {
            delete(_This, 16uL);
        }
        return _This;
    }

    internal static unsafe void Destroy(std.cf* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.cl* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.bx* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.cc* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.cd* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.bz* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.ca* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.cj* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.ch* _This)
    {
        Tidy(_This);
    }

    /// <summary>
    /// The iterator's first 8 bytes receive _Parg, and the same iterator pointer is returned.
    /// </summary>
    internal static unsafe std.cm* ConstructIterator(std.cm* _This, ab* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_This = (nint)_Parg;
        return _This;
    }

    /// <summary>
    /// FreeBlock is called only when the value in the first 8 bytes is non-zero, so a zeroed object
    /// passes through without a call.
    /// </summary>
    internal static unsafe void Destroy(std.cy* _This)
    {
        ulong block = (ulong)(*(long*)_This);
        if (block != 0L)
        {
            FreeBlock(block);
        }
    }

    /// <summary>
    /// Pointer elements are 8 bytes each. For example, 5 pointers into a buffer of 8 are checked as
    /// 40 bytes against 64.
    /// </summary>
    internal static unsafe void CopyElements(AecGeSegment2d** pDest, int nBufLen, AecGeSegment2d** pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
    }

    internal static unsafe void CopyElements(double* pDest, int nBufLen, double* pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
    }

    internal static unsafe void CopyElements(void** pDest, int nBufLen, void** pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
    }

    internal static unsafe void ConstructPointer(AModeler.Face** _Obj, AModeler.Face** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    /// <summary>
    /// When _Dealloc is true the object's 16 bytes are freed; when it is false nothing happens.
    /// </summary>
    internal static unsafe void DeleteThis(std.da* _This, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(_This, 16uL);
        }
    }

    internal static unsafe ulong MaxSize(std.cf* _This)
    {
        return 576460752303423487uL;
    }

    internal static unsafe ulong MaxSize(std.ca* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe ulong MaxSize(std.cj* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe ulong MaxSize(std.ch* _This)
    {
        return 768614336404564650uL;
    }

    internal static unsafe void Destroy(std.dd* _This)
    {
        ulong block = (ulong)(*(long*)_This);
        if (block != 0L)
        {
            FreeBlock(block);
        }
    }

    internal static unsafe void* DeletingDestroy(AcGeCurve2d* _This, uint _Flags)
    {
        Release((AcGeEntity2d*)_This);
        if ((1 & _Flags) != 0)
        {
            delete(_This, 16uL);
        }
        return _This;
    }

    internal static unsafe void delete(void* _Ptr, void* _Place, e.__clr_placement_new_t _Tag)
    {
    }

    /// <summary>
    /// Each 2D point is 16 bytes. For example, 3 points into a buffer of 4 are checked as 48 bytes
    /// against 64.
    /// </summary>
    internal static unsafe void CopyElements(AcGePoint2d* pDest, int nBufLen, AcGePoint2d* pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 16uL, pSource, (ulong)nCount * 16uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 16uL, pSource, (ulong)nCount * 16uL);
    }

    /// <summary>
    /// A negative value from SignedArea on the ring is what counts as true here; zero gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsClockwise(AecGeRing* ring)
    {
        // For example, a signed area of -2.5 gives true, while 0.0 or 2.5 give false.
        if (SignedArea(ring) < 0.0)
        {
            return true;
        }
        return false;
    }

    internal static unsafe void acv(AcDbDatabase* pDb)
    {
        bkz(pDb, false);
    }

    internal static unsafe ulong MaxSize(std.bx* _This)
    {
        return 164703072086692425uL;
    }

    internal static unsafe void Destroy(ba* _This)
    {
        // Close runs only when the first 8 bytes are non-zero, so a zeroed object is left
        // untouched.
        if (*(long*)_This != 0L)
        {
            Close((bd*)_This);
        }
    }

    internal static unsafe void Destroy(std.dm* _This)
    {
        Destroy((std.dn*)_This);
    }

    /// <summary>
    /// Tidy receives the same object viewed as two types.
    /// </summary>
    internal static unsafe void Destroy(std.dn* _This)
    {
        Tidy((std.dp*)_This, (std.dq*)_This);
    }

    /// <summary>
    /// The pointer that AllocateHeadNode returns is written into the first 8 bytes of _This.
    /// </summary>
    internal static unsafe void InitHead(std.dn* _This)
    {
        *(long*)_This = (nint)AllocateHeadNode((std.dq*)_This);
    }

    internal static unsafe void CopyElements(AecGeRing** pDest, int nBufLen, AecGeRing** pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 8uL, pSource, (ulong)nCount * 8uL);
    }

    /// <summary>
    /// Frees a 48-byte node through Deallocate, whose size has to match the allocation.
    /// </summary>
    internal static unsafe void FreeNode(std.dq* _Al, std.dr* _Ptr)
    {
        Deallocate(_Ptr, 48uL);
    }

    internal static unsafe void ConstructPointer(std.dr** _Obj, std.dr** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    internal static unsafe void Destroy(AecRmCStringArray* _This)
    {
        Tidy((std.bb*)_This);
    }

    internal static unsafe void delete(void* _Ptr, void* _Place, c.__clr_placement_new_t _Tag)
    {
    }

    /// <summary>
    /// When bBound is false, CopyUnbounded makes copies of both curves, IntersectWith works on those copies, and each
    /// copy is destroyed and freed after use; a null copy is skipped. When bBound is true, the
    /// caller's curves go to IntersectWith directly and are never freed here.
    /// </summary>
    internal static unsafe void IntersectCurves(AcGeCurve2d* curve1, AcGeCurve2d* curve2, int* count, AcGePoint2d* p1, AcGePoint2d* p2, [MarshalAs(UnmanagedType.U1)] bool bBound)
    {
        if (!bBound)
        {
            AcGeCurve2d* copy1 = CopyUnbounded(curve1);
            AcGeCurve2d* copy2 = CopyUnbounded(curve2);
            IntersectWith(copy1, copy2, count, p1, p2);
            if (copy1 != null)
            {
                Release((AcGeEntity2d*)copy1);
                // Release runs before delete, so the entity's own cleanup happens while its 16
                // bytes of storage still exist.
                delete(copy1, 16uL);
            }
            if (copy2 != null)
            {
                Release((AcGeEntity2d*)copy2);
                delete(copy2, 16uL);
            }
        }
        else
        {
            // The caller's curves are passed straight through, so the results come from the curves
            // exactly as given.
            IntersectWith(curve1, curve2, count, p1, p2);
        }
    }

    /// <summary>
    /// Asks MultiByteToWideChar only for a size: with a null output buffer and length 0 it reports
    /// the UTF-16 units needed. The -1 input length makes that count include the terminating null,
    /// and GetACP supplies the active ANSI code page.
    /// </summary>
    internal static unsafe uint calcRequiredSize(sbyte* srcText)
    {
        // A null string gives 0 without calling the API.
        if (srcText == null)
        {
            return 0u;
        }
        ulong size = (ulong)MultiByteToWideChar(GetACP(), 0u, srcText, -1, null, 0);
        if (size == System.UInt32.MaxValue)
        {
            return 0u;
        }
        return (uint)size;
    }

    /// <summary>
    /// The self-assignment check must come before Tidy, because that step releases _This and would
    /// destroy _Right's contents when both are the same object.
    /// </summary>
    internal static unsafe std.x* Assign(std.x* _This, std.x* _Right)
    {
        if (_This == _Right)
        {
            return _This;
        }
        Tidy(_This);
        Copy(_This, _Right);
        return _This;
    }

    internal static unsafe void Destroy(std.ds* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.dt* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void ConstructPointer(AcCmColor** _Obj, AcCmColor** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    internal static unsafe ulong MaxSize(std.dt* _This)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// The overloads from here to the fn one use the same zero check on the first 8 bytes before
    /// calling Close.
    /// </summary>
    internal static unsafe void Destroy(dx* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((eu*)_This);
        }
    }

    internal static unsafe void Destroy(dy* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ev*)_This);
        }
    }

    internal static unsafe void Destroy(dz* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ew*)_This);
        }
    }

    internal static unsafe void Destroy(ea* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ex*)_This);
        }
    }

    internal static unsafe void Destroy(eb* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ey*)_This);
        }
    }

    internal static unsafe void Destroy(eh* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ez*)_This);
        }
    }

    internal static unsafe void Destroy(ei* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fa*)_This);
        }
    }

    internal static unsafe void Destroy(ej* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fb*)_This);
        }
    }

    internal static unsafe void Destroy(ek* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fc*)_This);
        }
    }

    internal static unsafe void Destroy(el* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fd*)_This);
        }
    }

    internal static unsafe void Destroy(em* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fe*)_This);
        }
    }

    internal static unsafe void Destroy(en* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ff*)_This);
        }
    }

    internal static unsafe void Destroy(ep* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fg*)_This);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aha(AcDbObjectId objectId)
    {
        return IsOfClass(objectId, bye());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahb(AcDbObjectId objectId)
    {
        return IsOfClass(objectId, byc());
    }

    internal static unsafe void Destroy(eq* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fh*)_This);
        }
    }

    internal static unsafe void Destroy(OverrideImp.CCompareColorListHelper* _This)
    {
        Tidy((std.fj*)_This);
    }

    internal static unsafe void Destroy(std.er* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.ee* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.fj* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.be* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.bf* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(fk* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fq*)_This);
        }
    }

    internal static unsafe void Destroy(fl* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fr*)_This);
        }
    }

    internal static unsafe void Destroy(fm* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((fs*)_This);
        }
    }

    internal static unsafe void Destroy(fn* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((ft*)_This);
        }
    }

    internal static unsafe std.fi* ConstructIterator(std.fi* _This, AecDispCompEnt** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_This = (nint)_Parg;
        return _This;
    }

    internal static unsafe void Destroy(fu* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(fv* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(fw* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(fx* _This)
    {
        Tidy(_This);
    }

    /// <summary>
    /// 3D vectors take the same 24 bytes per element as 3D points.
    /// </summary>
    internal static unsafe void CopyElements(AcGeVector3d* pDest, int nBufLen, AcGeVector3d* pSource, int nCount, [MarshalAs(UnmanagedType.U1)] bool bSameBuffer)
    {
        if (nCount <= 0)
        {
            return;
        }
        if (bSameBuffer)
        {
            memmove_s(pDest, (ulong)nBufLen * 24uL, pSource, (ulong)nCount * 24uL);
            return;
        }
        memcpy_s(pDest, (ulong)nBufLen * 24uL, pSource, (ulong)nCount * 24uL);
    }

    internal static unsafe void ConstructPointer(AecDispCompEnt** _Obj, AecDispCompEnt** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    internal static unsafe void CopyAllocator(std.w* _Al, std.w* _Right)
    {
        Assign(_Al, _Right);
    }

    internal static unsafe void ConstructPointer(AcRxClass** _Obj, AcRxClass** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    internal static unsafe ulong MaxSize(std.er* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe ulong MaxSize(std.ee* _This)
    {
        return 576460752303423487uL;
    }

    internal static unsafe ulong MaxSize(std.ds* _This)
    {
        return 230584300921369395uL;
    }

    internal static unsafe ulong MaxSize(std.fj* _This)
    {
        return 153722867280912930uL;
    }

    internal static unsafe ulong MaxSize(std.be* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe ulong MaxSize(std.bf* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe void Destroy(AcGeLineSeg2d* _This)
    {
        Release((AcGeEntity2d*)_This);
    }

    internal static unsafe void Destroy(AcGeLineSeg3d* _This)
    {
        Release((AcGeEntity3d*)_This);
    }

    internal static unsafe void Destroy(std.gk* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.gh* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.gg* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.gm* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.gj* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.gn* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.gi* _This)
    {
        Tidy(_This);
    }

    /// <summary>
    /// Copy writes the value of _Right into the storage at _Obj.
    /// </summary>
    internal static unsafe void CopyConstruct(AcGeLineSeg2d* _Obj, AcGeLineSeg2d* _Right)
    {
        Copy(_Obj, _Right);
    }

    internal static unsafe void Destroy(std.gx* _This)
    {
    }

    internal static unsafe ulong MaxSize(std.gk* _This)
    {
        return 1152921504606846975uL;
    }

    internal static unsafe ulong MaxSize(std.gh* _This)
    {
        return 329406144173384850uL;
    }

    internal static unsafe ulong MaxSize(std.gm* _This)
    {
        return 1152921504606846975uL;
    }

    internal static unsafe ulong MaxSize(std.gj* _This)
    {
        return 1152921504606846975uL;
    }

    internal static unsafe ulong MaxSize(std.gn* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe ulong MaxSize(std.gi* _This)
    {
        return 768614336404564650uL;
    }

    internal static unsafe void Destroy(AcGePointOnCurve2d* _This)
    {
        Release((AcGeEntity2d*)_This);
    }

    internal static unsafe void Destroy(std.hi* _This)
    {
        Destroy((std.hq*)_This);
    }

    internal static unsafe void Destroy(std.hj* _This)
    {
        Destroy((std.hw*)_This);
    }

    /// <summary>
    /// Chains to Destroy(std.hu*), which calls Tidy with the object viewed as two types.
    /// </summary>
    internal static unsafe void Destroy(std.hl* _This)
    {
        Destroy((std.hu*)_This);
    }

    internal static unsafe void Destroy(std.hu* _This)
    {
        Tidy((std.ic*)_This, (std.ij*)_This);
    }

    internal static unsafe void Destroy(std.hw* _This)
    {
        Tidy((std.ih*)_This, (std.ik*)_This);
    }

    internal static unsafe void Destroy(std.hq* _This)
    {
        Tidy((std.ia*)_This, (std.il*)_This);
    }

    internal static unsafe void Destroy(std.hp* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.hn* _This)
    {
        Tidy(_This);
    }

    internal static unsafe std.hs* ConstructIterator(std.hs* _This, SpaceBoundaryConnectionGeometry** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)_This = (nint)_Parg;
        return _This;
    }

    /// <summary>
    /// The iterator stores only the node pointer, and _Plist is not written anywhere.
    /// </summary>
    internal static unsafe std.io* ConstructIterator(std.io* _This, std.ib* _Pnode, std.ic* _Plist)
    {
        *(long*)_This = (nint)_Pnode;
        return _This;
    }

    internal static unsafe void Destroy(std.ix* _This)
    {
        ulong block = (ulong)(*(long*)_This);
        if (block != 0L)
        {
            FreeBlock(block);
        }
    }

    /// <summary>
    /// Like the other InitHead: the new head node's pointer goes into the first 8 bytes.
    /// </summary>
    internal static unsafe void InitHead(std.hq* _This)
    {
        *(long*)_This = (nint)AllocateHeadNode((std.il*)_This);
    }

    internal static unsafe void ConstructPointer(std.hz** _Obj, std.hz** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    /// <summary>
    /// This node type is freed as 32 bytes, a size that has to match its allocation.
    /// </summary>
    internal static unsafe void FreeNode(std.il* _Al, std.hz* _Ptr)
    {
        Deallocate(_Ptr, 32uL);
    }

    internal static unsafe ulong MaxSize(std.hq* _This)
    {
        return 576460752303423487uL;
    }

    internal static unsafe ulong MaxSize(std.hn* _This)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe void ConstructPointer(std.ib** _Obj, std.ib** _Ptr)
    {
        *_Obj = *_Ptr;
    }

    /// <summary>
    /// The pointer held in the first 8 bytes of _This is passed to InsertAfter as the position, and
    /// InsertAfter's result is returned.
    /// </summary>
    internal static unsafe std.ib* InsertNode(std.hu* _This, std.ht* _Newnode)
    {
        return InsertAfter((std.ij*)_This, *(long*)_This, _Newnode);
    }

    /// <summary>
    /// Close is called without the zero check that the guarded overloads make first.
    /// </summary>
    internal static unsafe void Destroy(AecDbObjectId* _This)
    {
        Close((AecDbRef*)_This);
    }

    internal static unsafe void Destroy(jb* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(je* _This)
    {
        if (*(long*)_This != 0L)
        {
            Close((jj*)_This);
        }
    }

    /// <summary>
    /// Returns the ErrorStatus from ComputeFaceEcs unchanged.
    /// </summary>
    internal static unsafe Acad.ErrorStatus GetFaceEcs(AcGeMatrix3d* ecs, AModeler.Face* face, AcGeMatrix3d* matToEcs)
    {
        return ComputeFaceEcs(ecs, face, matToEcs);
    }

    internal static unsafe Acad.ErrorStatus GetSimplePolyline(AcGeCurve2d* curve, double fDeviation, AModeler.Point3d** simplePolyinePoints, int* nPoints)
    {
        // The trailing null argument is passed through to GetSimplePolyline unchanged.
        return GetSimplePolyline(curve, fDeviation, simplePolyinePoints, nPoints, null);
    }

    internal static unsafe void Destroy(gbXML.SBModel* _This)
    {
        Release((gbXML.Model*)_This);
    }

    internal static unsafe void Destroy(std.jf* _This)
    {
        Tidy(_This);
    }

    internal static unsafe void Destroy(std.hx* _This)
    {
        Tidy(_This);
    }

    /// <summary>
    /// Same self-assignment guard: Tidy clears _This first, and Copy copies from _Right afterwards.
    /// </summary>
    internal static unsafe std.hu* Assign(std.hu* _This, std.hu* _Right)
    {
        if (_This == _Right)
        {
            return _This;
        }
        Tidy(_This);
        Copy(_This, _Right);
        return _This;
    }

    /// <summary>
    /// Like Assign, but Move takes the contents from _Right instead of copying them.
    /// </summary>
    internal static unsafe std.hu* MoveAssign(std.hu* _This, std.hu* _Right)
    {
        if (_This == _Right)
        {
            return _This;
        }
        // Tidy first drops what _This holds, so Move can take over _Right's contents without the
        // old ones staying behind.
        Tidy(_This);
        Move(_This, _Right);
        return _This;
    }

    /// <summary>
    /// The module start: initializes the managed side and registers the shutdown step.
    /// </summary>
    static Module1()
    {
        // Initialization runs before RegisterShutdown, and its return value is not checked.
        _AfxInitManaged();
        RegisterShutdown();
    }

    /// <summary>
    /// Empty body; RegisterShutdown hands it to _atexit_m.
    /// </summary>
    internal static unsafe void Shutdown()
    {
    }

    /// <summary>
    /// Bounds-checked memcpy: the checks, errno values and codes of memmove_s, but a null source or a
    /// too-small destination first clears the destination's _DestinationSize bytes.
    /// </summary>
    internal static unsafe int memcpy_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // The clear happens only when memmove_s is about to fail on its source or size check. For
        // example, a 16-byte destination with a 24-byte source is zeroed, and then memmove_s
        // returns 34. A zero source size or a null destination skips the clear.
        if (_SourceSize != 0L && _Destination != null && (_Source == null || _DestinationSize < _SourceSize))
        {
            NativeMemory.Clear(_Destination, (nuint)_DestinationSize);
        }
        // All error codes and the copy itself come from memmove_s, so overlapping ranges are also
        // handled on this path.
        return memmove_s(_Destination, _DestinationSize, _Source, _SourceSize);
    }
}
