/*
 * Exercises Module1's geometry routines on hand-built inputs, namely two-point native curves from
 * Segment, a stack-allocated square ring and a face with origin and normal, and checks each result
 * against hand-worked values.
 */
using Xunit;

public class GeometryTests
{
    private static unsafe AcGeCurve2d Segment(double x0, double y0, double x1, double y1)
    {
        // 32 bytes hold two AcGePoint2d values of two 8-byte doubles each, the start point
        // followed by the end point.
        AcGePoint2d* ends = (AcGePoint2d*)Module1.@new(32uL);
        ends[0] = new AcGePoint2d { x = x0, y = y0 };
        ends[1] = new AcGePoint2d { x = x1, y = y1 };
        return new AcGeCurve2d { _Ptr = (nint)ends };
    }

    [Fact]
    public unsafe void IntersectCurvesBoundsTheCrossingOnlyWhenAsked()
    {
        AcGeCurve2d first = Segment(0, 0, 1, 0);
        AcGeCurve2d second = Segment(2, -1, 2, 1);
        int count = -1;
        AcGePoint2d p1, p2;
        // The first segment runs along y = 0 from x 0 to 1 and the second lies on x = 2, so with
        // true no crossing is counted, while false yields one point at (2, 0) beyond the first
        // segment's end.
        Module1.IntersectCurves(&first, &second, &count, &p1, &p2, true);
        Assert.Equal(0, count);
        Module1.IntersectCurves(&first, &second, &count, &p1, &p2, false);
        Assert.Equal(1, count);
        Assert.Equal(2.0, p1.x, 9);
        Assert.Equal(0.0, p1.y, 9);
    }

    [Fact]
    public unsafe void IsClockwiseTellsAClockwiseRing()
    {
        AcGePoint2d* square = stackalloc AcGePoint2d[4];
        square[0] = new AcGePoint2d { x = 0, y = 0 };
        square[1] = new AcGePoint2d { x = 0, y = 1 };
        square[2] = new AcGePoint2d { x = 1, y = 1 };
        square[3] = new AcGePoint2d { x = 1, y = 0 };
        AecGeRing ring = new AecGeRing { _Ptr = (nint)square, _Count = 4 };
        Assert.True(Module1.IsClockwise(&ring));
        (square[1], square[3]) = (square[3], square[1]);
        // After the swap the ring visits (0,0), (1,0), (1,1), (0,1), which is counterclockwise.
        Assert.False(Module1.IsClockwise(&ring));
    }

    [Fact]
    public unsafe void GetSimplePolylineGivesTheSegmentsEnds()
    {
        AcGeCurve2d segment = Segment(1, 2, 3, 4);
        AModeler.Point3d* points;
        int count;
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.GetSimplePolyline(&segment, 0.01, &points, &count));
        Assert.Equal(2, count);
        Assert.Equal((1.0, 2.0, 0.0), (points[0].x, points[0].y, points[0].z));
        Assert.Equal((3.0, 4.0, 0.0), (points[1].x, points[1].y, points[1].z));
    }

    [Fact]
    public unsafe void GetFaceEcsBuildsTheFacesCoordinateSystemAndItsInverse()
    {
        AModeler.Face face = new AModeler.Face
        {
            origin = new AcGePoint3d { x = 1, y = 2, z = 3 },
            normal = new AcGeVector3d { x = 0, y = 0, z = 1 },
        };
        AcGeMatrix3d ecs, toEcs;
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.GetFaceEcs(&ecs, &face, &toEcs));
        // Entries are row-major (r * 4 + c), so 2, 6, 10 form the third column, which is the face
        // normal, and 3, 7, 11 hold the face origin.
        Assert.Equal((0.0, 0.0, 1.0), (ecs.entry[2], ecs.entry[6], ecs.entry[10]));
        Assert.Equal((1.0, 2.0, 3.0), (ecs.entry[3], ecs.entry[7], ecs.entry[11]));
        for (int r = 0; r < 4; r++)
        {
            for (int c = 0; c < 4; c++)
            {
                double sum = 0;
                for (int k = 0; k < 4; k++)
                {
                    // The product toEcs × ecs must equal the identity to 9 places.
                    sum += toEcs.entry[r * 4 + k] * ecs.entry[k * 4 + c];
                }
                Assert.Equal(r == c ? 1.0 : 0.0, sum, 9);
            }
        }
    }
}
