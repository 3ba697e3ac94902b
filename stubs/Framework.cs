// Stand-in for the IFC framework library that src/Module1.cs's using lines name: its geometry kinds, its
// exception, its logger and its message lookup. The message catalogue is not part of this project, so a
// message is its code and arguments.
using System;
using System.Collections.Generic;

namespace Autodesk.Aec.Ifc.FrameWork
{
    internal enum E_FWGEOMTYPE
    {
        E_FWGEOMTYPE_BLOCK,
        E_FWGEOMTYPE_ELLIPTIC_CONE,
        E_FWGEOMTYPE_ELLIPTIC_CONE_HQ,
        E_FWGEOMTYPE_ELLIPTIC_CYLINDER,
        E_FWGEOMTYPE_ELLIPTIC_CYLINDER_HQ,
        E_FWGEOMTYPE_ELLIPTIC_SPHERE,
        E_FWGEOMTYPE_ELLIPTIC_SPHERE_HQ,
        E_FWGEOMTYPE_FRUSTUM_ELLIPTIC_CONE,
        E_FWGEOMTYPE_FRUSTUM_ELLIPTIC_CONE_HQ,
        E_FWGEOMTYPE_BREPSOLID,
        E_FWGEOMTYPE_CSGSOLID,
        E_FWGEOMTYPE_HALFSPACE_SOLID,
        E_FWGEOMTYPE_HALFSPACE_SOLID_BOX,
        E_FWGEOMTYPE_HALFSPACE_SOLD_POLYGONALBOUNDED,
        E_FWGEOMTYPE_EXTRUDED_AREASOLID,
        E_FWGEOMTYPE_REVOLVED_AREASOLID,
        E_FWGEOMTYPE_POLYHEDRON_SOLID,
        E_FWGEOMTYPE_RTO_BOX,
        E_FWGEOMTYPE_RIGHT_CIRCULAR_CONE,
        E_FWGEOMTYPE_RIGHT_CIRCULAR_CONE_HQ,
        E_FWGEOMTYPE_RIGHT_CIRCULAR_CYLINDER,
        E_FWGEOMTYPE_RIGHT_CIRCULAR_CYLINDER_HQ,
        E_FWGEOMTYPE_RIGHT_CIRCULAR_SPHERE,
        E_FWGEOMTYPE_BREP_SHELL
    }

    internal class FwGeometry
    {
        internal E_FWGEOMTYPE GeometryType { get; set; }
    }

    internal class FwBlock : FwGeometry { }

    internal class FwBrepSolid : FwGeometry { }

    internal class FwCSGSolid : FwGeometry { }

    internal class FwHalfSpaceSolid : FwGeometry { }

    internal class FwExtrudedAreaSolid : FwGeometry { }

    internal class FwRevolvedAreaSolid : FwGeometry { }

    internal class FwBrepShell : FwGeometry
    {
        internal List<object> FaceSets { get; } = new List<object>();
    }
}

namespace Autodesk.Aec.Ifc.Common
{
    internal class FwException : Exception
    {
        internal FwException(string message) : base(message)
        {
        }
    }

    internal static class AppLogger
    {
        private static int warningCount;

        internal static int GetMessageStackWarningCount()
        {
            return warningCount;
        }

        internal static void LogWarning(string message)
        {
            warningCount++;
            Console.Error.WriteLine(message);
        }

        internal static void LogException(Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
        }
    }
}

namespace Autodesk.Aec.Ifc.Customized
{
    internal static class Utils
    {
        internal static string GetMessageFromCode(int code, object[] args)
        {
            return code + ": " + string.Join(" ", args);
        }
    }
}
