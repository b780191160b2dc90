using System.Collections.Generic;
using System.Drawing;

namespace EvviTor
{
   /// <summary>
   /// Interprets the turtle strings of C_Paint_turtle buttons and draws them into a box.
   /// Rules (worked out from the strings of the program):
   /// - One unit is a hundredth of the box height, in x and in y alike; a button part is 100 wide.
   /// - The turtle starts at the top left corner of the box, heading down-right, with the pen up.
   /// - Headings are multiples of 45 degrees; a diagonal step of n moves n across and n down/up.
   /// - A number n moves forward n units, drawing a line while the pen is down.
   /// - L turns 45 degrees left (anticlockwise on screen), R 45 degrees right, B turns back (180).
   /// - U lifts the pen, D puts it down.
   /// - ( ... )n repeats the bracketed commands n times (once without n); brackets may nest.
   /// - + only separates two numbers ("20+40" is 20 then 40, ")4+20" is four times, then 20).
   /// - F starts a filled figure at the current point; every later move adds a corner to it.
   /// - N fills (and outlines) the figure started by F, nothing without F; so does the end of the string.
   /// - S saves the position and heading, G goes back to them without drawing.
   /// - Spaces and any other characters are ignored.
   /// </summary>
   internal static class C_Turtle_drawing
   {
      internal static void Draw(Graphics g, string turtle, RectangleF box, Color pen, float pen_width)
      {
         if (g == null || string.IsNullOrEmpty(turtle) || box.Height <= 0) return;
         int[] dx = { 1, 1, 0, -1, -1, -1, 0, 1 };
         int[] dy = { 0, -1, -1, -1, 0, 1, 1, 1 };
         float unit = box.Height / 100f;
         float x = 0, y = 0, saved_x = 0, saved_y = 0;
         int heading = 7, saved_heading = 7;
         bool down = false;
         List<PointF> figure = null;
         using (Pen p = new Pen(pen, pen_width))
         using (Brush brush = new SolidBrush(pen))
         {
            p.StartCap = p.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            System.Func<float, float, PointF> at = (px, py) => new PointF(box.X + px * unit, box.Y + py * unit);
            System.Action fill = () =>
            {
               if (figure != null && figure.Count > 2) { g.FillPolygon(brush, figure.ToArray()); g.DrawPolygon(p, figure.ToArray()); }
               figure = null;
            };
            // Reads a number at i (returns -1 when there is none) and leaves i after it.
            System.Func<string, int, System.Tuple<float, int>> number = (s, i) =>
            {
               int start = i;
               while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
               float n;
               if (i == start || !float.TryParse(s.Substring(start, i - start), System.Globalization.NumberStyles.Float,
                  System.Globalization.CultureInfo.InvariantCulture, out n)) n = -1;
               return System.Tuple.Create(n, i);
            };
            System.Action<string> run = null;
            run = s =>
            {
               int i = 0;
               while (i < s.Length)
               {
                  char c = char.ToUpperInvariant(s[i]);
                  if (char.IsDigit(c))
                  {
                     var n = number(s, i);
                     i = n.Item2;
                     if (n.Item1 < 0) continue;
                     float step = System.Math.Min(n.Item1, 10000f);
                     float nx = x + dx[heading] * step, ny = y + dy[heading] * step;
                     if (down) g.DrawLine(p, at(x, y), at(nx, ny));
                     x = nx; y = ny;
                     if (figure != null) figure.Add(at(x, y));
                     continue;
                  }
                  i++;
                  switch (c)
                  {
                     case 'L': heading = (heading + 1) % 8; break;
                     case 'R': heading = (heading + 7) % 8; break;
                     case 'B': heading = (heading + 4) % 8; break;
                     case 'U': down = false; break;
                     case 'D': down = true; break;
                     case 'F': fill(); figure = new List<PointF> { at(x, y) }; break;
                     case 'N': fill(); break;
                     case 'S': saved_x = x; saved_y = y; saved_heading = heading; break;
                     case 'G': x = saved_x; y = saved_y; heading = saved_heading; break;
                     case '(':
                        int depth = 1, body = i;
                        while (i < s.Length && depth > 0)
                        {
                           if (s[i] == '(') depth++;
                           else if (s[i] == ')') depth--;
                           i++;
                        }
                        string inner = s.Substring(body, System.Math.Max(0, i - body - (depth == 0 ? 1 : 0)));
                        var count = number(s, i);
                        i = count.Item2;
                        for (int k = 0; k < (count.Item1 < 0 ? 1 : (int)count.Item1) && k < 1000; k++) run(inner);
                        break;
                  }
               }
            };
            run(turtle);
            fill();
         }
      }
   }
}
