// Stand-in for the CAD system's plug-in API: keeps the drawing in memory so that it can be read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calveren.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class DrawObject
    {
        public Point[] Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, DrawObject> Objects = new Dictionary<ulong, DrawObject>();
        static ulong lastId;

        static ulong Add(IEnumerable<Point> points)
        {
            Objects[++lastId] = new DrawObject { Points = points.ToArray() };
            return lastId;
        }

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        static void Change(ulong id, Func<Point, Point> change) => Objects[id].Points = Objects[id].Points.Select(change).ToArray();

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) => Add(Read(ref first, count).SelectMany(id => Objects[id].Points));

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle) =>
            Change(id, p => new Point(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Change(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value) => CCreateObject.Objects[id].XData[name] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Objects[id].Color = new[] { r, g, b };
    }
}
