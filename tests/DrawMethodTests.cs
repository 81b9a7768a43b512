/*
 * Runs the draw method against the in-memory drawing and checks what it leaves there. Each test
 * first empties the shared object store, loads the method and checks that it reports the single
 * name FBT_Y_CT_0. With a colour string, exactly one object must remain, with the listed corners,
 * XData and RGB 255, 165, 0. Without one, the call must throw KeyNotFoundException and leave one
 * uncoloured object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;
using Xunit;

public class DrawMethodTests
{
    // a = 45 and CTW = sin 45 put the corners on whole numbers; the turn is 90 degrees.
    static readonly Dictionary<string, double> Numbers = new Dictionary<string, double>
    {
        ["CTH1"] = 1, ["CTH2"] = 2, ["CTL1"] = 3, ["CTL2"] = 5, ["CTW1"] = Math.Sqrt(0.5), ["CTW2"] = Math.Sqrt(0.5),
        ["a"] = 45, ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = 135,
    };

    static Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> LoadDrawMethod()
    {
        // Objects is static and outlives each test, so without this Assert.Single would also count
        // objects from earlier runs.
        CCreateObject.Objects.Clear();
        var (names, draw) = new DrawMethod_FBT_Y_CT_0.DrawMethod_FBT_Y_CT_0().DrawMethod();
        Assert.Equal(new[] { "FBT_Y_CT_0" }, names);
        return draw;
    }

    [Fact]
    public void DrawsTurnedMovedSolidWithXDataAndColour()
    {
        LoadDrawMethod()(new Dictionary<string, string> { ["color"] = "Orange" }, Numbers, new List<ulong>());

        var solid = Assert.Single(CCreateObject.Objects).Value;
        var corners = new double[] { 12, 19, 29, 12, 19, 27, 12, 20, 27, 12, 20, 29, 7, 24, 29, 7, 24, 27, 7, 25, 27, 7, 25, 29 };
        // Rounding to 9 places absorbs floating error from the sine and cosine of the turn, so a
        // computed 11.9999999999 still equals 12.
        Assert.Equal(corners, solid.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }).Select(v => Math.Round(v, 9)));
        Assert.Equal("Orange", solid.XData["color"]);
        Assert.Equal("5", solid.XData["CTL2"]);
        Assert.Equal(new byte[] { 255, 165, 0 }, solid.Color);
    }

    [Fact]
    public void WithoutColorThrowsAndLeavesSolidUncoloured()
    {
        var draw = LoadDrawMethod();

        Assert.Throws<KeyNotFoundException>(() => draw(new Dictionary<string, string>(), Numbers, new List<ulong>()));
        Assert.Null(Assert.Single(CCreateObject.Objects).Value.Color);
    }
}
