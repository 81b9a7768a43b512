// Does the loading program's part: runs the draw method on name=value parameters, prints the drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;

class Program
{
    static void Main(string[] args)
    {
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Each argument is split at its first '=' only, so "k=a=b" stores "a=b" under k.
        foreach (var pair in args.Select(a => a.Split(new[] { '=' }, 2)))
        {
            // Values that parse as a double go to the number dictionary and the rest to the
            // strings, so "x=10" is a number and "color=Orange" is a string.
            if (double.TryParse(pair[1], out var number)) d[pair[0]] = number;
            else s[pair[0]] = pair[1];
        }

        var (names, draw) = new DrawMethod_FBT_Y_CT_0.DrawMethod_FBT_Y_CT_0().DrawMethod();
        Console.WriteLine("Draws: " + string.Join(", ", names));
        // A failing draw is reported by its message and does not end the program, so objects made
        // before the failure are still printed below.
        try { draw(s, d, new List<ulong>()); }
        catch (Exception e) { Console.WriteLine(e.Message); }

        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"Object {o.Key}: " + string.Join(" ", o.Value.Points.Select(p => $"({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})")));
            // Color stays null until a colour is set on the object.
            Console.WriteLine("Colour: " + (o.Value.Color == null ? "none" : string.Join(", ", o.Value.Color)));
            foreach (var x in o.Value.XData) Console.WriteLine($"{x.Key} = {x.Value}");
        }
    }
}
