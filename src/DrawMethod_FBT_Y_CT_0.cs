/*
 * Supplies the drawing routine for item FBT_Y_CT_0. It builds two rectangular cross-sections from
 * the numeric dimensions and lofts them into one solid. The solid is then turned about Z, moved to
 * the point (x, y, z), tagged with every input pair as extended data, and coloured. The two
 * profile polylines only feed the loft and are deleted once it is built.
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;
using Calveren.Plugin;
using System.Web.UI.WebControls;

namespace DrawMethod_FBT_Y_CT_0
{
    public class DrawMethod_FBT_Y_CT_0 : IDrawMethod
    {
        public (string[] corrItemsName, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod()
        {
            return (new[] { "FBT_Y_CT_0" }, (s, d, tempIds) =>
             {
                 // Each key read here, like a, x, y, z and color later, must be present, or the
                 // dictionary indexer throws.
                 var cTH1 = d["CTH1"];
                 var cTH2 = d["CTH2"];
                 var cTL1 = d["CTL1"];
                 var cTL2 = d["CTL2"];
                 var cTW1 = d["CTW1"];
                 var cTW2 = d["CTW2"];

                 double alpha = d["a"] * Math.PI / 180;

                 // At a = 90°, sin is 1 and tan(π/2 − a) is 0, so l1m = CTW1, l2m = CTW2 and m = n
                 // = CTW1 + CTW2; smaller angles widen the sections and shift them apart along x.
                 double l1m = cTW1 / Math.Sin(alpha);
                 double l2m = cTW2 / Math.Sin(alpha);
                 double m = l1m + l2m + cTL1 * Math.Tan(Math.PI / 2 - alpha);
                 double n = l1m + l2m - (cTL2 - cTL1) * Math.Tan(Math.PI / 2 - alpha);
                 double xt = d["x"];
                 double yt = d["y"];
                 double zt = d["z"];

                 // Bearing "北偏角" is in degrees, like a, so it is converted to radians too.
                 double rotateAngle = d["北偏角"] * Math.PI / 180 + alpha - Math.PI / 2;

                 // Both rectangles hang from z = −CTH1 down to −CTH1 − CTH2; N sits at y = CTL1 −
                 // CTL2 and M at y = CTL1.
                 Point[] pointsN = new Point[] { new Point(n - l2m, -cTL2 + cTL1, -cTH1), new Point(n - l2m, -cTL2 + cTL1, -cTH1 - cTH2), new Point(n, -cTL2 + cTL1, -cTH1 - cTH2), new Point(n, -cTL2 + cTL1, -cTH1) };
                 Point[] pointsM = new Point[] { new Point(m - l1m, cTL1, -cTH1), new Point(m - l1m, cTL1, -cTH1 - cTH2), new Point(m, cTL1, -cTH1 - cTH2), new Point(m, cTL1, -cTH1) };

                 var plineIDSend = CCreateObject.CreatePline(ref pointsN[0], pointsN.Length, true);
                 var plineIDRec = CCreateObject.CreatePline(ref pointsM[0], pointsM.Length, true);

                 var loftIdParas = new ulong[] { plineIDSend, plineIDRec };
                 var loftId = CCreateObject.LoftSolid(ref loftIdParas[0], loftIdParas.Length);
                 CCreateObject.ObjectDelete(plineIDSend);
                 CCreateObject.ObjectDelete(plineIDRec);
                 CCreateObject.ObjectTransform_Z(loftId, rotateAngle);
                 CCreateObject.ObjectMove(loftId, new Point(), new Point(xt, yt, zt));

                 foreach (var item in s)
                 {
                     Tools.AddXData(loftId, item.Key, item.Value);
                 }

                 foreach (var item in d)
                 {
                     Tools.AddXData(loftId, item.Key, item.Value.ToString());
                 }

                 var colorConvert = new WebColorConverter();
                 // Parses named or hex colour strings through WebColorConverter.
                 var color = ((System.Drawing.Color)colorConvert.ConvertFromString(s["color"]));
                 Tools.SetObjectColor(loftId, color.R, color.G, color.B);
             });
        }
    }
}
