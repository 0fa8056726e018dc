/*
 * Stateless drawing and numeric helpers used by the graph controls, plus a typed trace collection
 * for XY traces. DrawShape turns a center point, a ShapeStyle and a ShapeSize into GDI+ line or
 * polygon calls, and the ByIndex methods map any integer onto a fixed cycle of 13 shapes or 40
 * colors so successive traces get distinct defaults. Round scales a value to a mantissa with a
 * chosen count of significant digits, then relies on RoundUpOnePlus or RoundDownOnePlus to snap
 * that mantissa to an integer, an even number or a multiple of five. Tick, min/max and quadrant
 * helpers are small pure functions, and GetFieldName finds a component's field name by reflection
 * and caches it in a caller-supplied table.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Collections;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of callers and every result depends
	/// only on the arguments.
	/// </summary>
	class Utility
	{
		internal Utility()
		{
		}

        /// <summary>
        /// Draws a single straight segment between the two points with the given pen.
        /// </summary>
        internal void DrawTick(Graphics g, Pen pen, int x1, int y1, int x2, int y2)
        {
            g.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
        }

        /// <summary>
        /// Draws the specified shape at the specified location.
        /// </summary>
        /// <param name="g">Graphics object to draw in.</param>
        /// <param name="pen">Color and width of the lines in the shape.</param>
        /// <param name="point">Point at which to draw the shape.</param>
        /// <param name="shape">Shape to draw.</param>
        /// <param name="shapeSize">Size to draw the shape.</param>
		internal void DrawShape(Graphics g, Pen pen, Point point, ShapeStyle shape, ShapeSize shapeSize)                    
        {
            // Set center of shape
            int x = point.X;
            int y = point.Y;

            // Set the size of the rectangle that bounds the drawn shape
            int ShapeRadius = 6;

            // Only these five sizes change the radius; any other ShapeSize value keeps the default
            // of 6 set above.
            if (shapeSize == ShapeSize.Large)
            {
                ShapeRadius = 6;
            }

            if (shapeSize == ShapeSize.Medium)
            {
                ShapeRadius = 5;
            }

            if (shapeSize == ShapeSize.Small)
            {
                ShapeRadius = 4;
            }

            if (shapeSize == ShapeSize.Smaller)
            {
                ShapeRadius = 3;
            }
            if (shapeSize == ShapeSize.Smallest)
            {
                ShapeRadius = 1;
            }

            Point[] points;

            // Coordinates follow GDI+ convention, where y grows downward, so y - ShapeRadius is
            // above the center; each shape fits in a square 2 * ShapeRadius on a side around (x,
            // y).
            if (shape == ShapeStyle.Box)
            {
                points = new Point[4];
                points[0] = new Point(x - ShapeRadius, y - ShapeRadius);
                points[1] = new Point(x + ShapeRadius, y - ShapeRadius);
                points[2] = new Point(x + ShapeRadius, y + ShapeRadius);
                points[3] = new Point(x - ShapeRadius, y + ShapeRadius);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.Circle)
            {
				// The bounding rectangle starts at the top-left corner and is 2 * ShapeRadius wide
				// and high, so the ellipse is a circle centered on the point.
				Rectangle rect = new Rectangle(new Point(x - ShapeRadius, y - ShapeRadius), 
					new Size(ShapeRadius * 2, ShapeRadius * 2));
				g.DrawEllipse(pen, rect);
            }
            else if (shape == ShapeStyle.Cross)
            {
                g.DrawLine(pen, new Point(x - ShapeRadius, y - ShapeRadius), new Point(x + ShapeRadius, y + ShapeRadius));
                g.DrawLine(pen, new Point(x - ShapeRadius, y + ShapeRadius), new Point(x + ShapeRadius, y - ShapeRadius));
            }
            else if (shape == ShapeStyle.Diamond)
            {
                points = new Point[4];
                points[0] = new Point(x, y - ShapeRadius);
                points[1] = new Point(x + ShapeRadius, y);
                points[2] = new Point(x, y + ShapeRadius);
                points[3] = new Point(x - ShapeRadius, y);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.DownHome)
            {
                // Five vertices: a flat top edge, two vertical sides down to the center line, and
                // a point at the bottom center.
                points = new Point[5];
                points[0] = new Point(x - ShapeRadius, y - ShapeRadius);
                points[1] = new Point(x + ShapeRadius, y - ShapeRadius);
                points[2] = new Point(x + ShapeRadius, y);
                points[3] = new Point(x, y + ShapeRadius);
                points[4] = new Point(x - ShapeRadius, y);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.UpHome)
            {
                // Mirror of DownHome: a point at the top center, vertical sides from the center
                // line, and a flat bottom edge.
                points = new Point[5];
                points[0] = new Point(x, y - ShapeRadius);
                points[1] = new Point(x + ShapeRadius, y);
                points[2] = new Point(x + ShapeRadius, y + ShapeRadius);
                points[3] = new Point(x - ShapeRadius, y + ShapeRadius);
                points[4] = new Point(x - ShapeRadius, y);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.DownTriangle)
            {
                points = new Point[3];
                points[0] = new Point(x - ShapeRadius, y - ShapeRadius);
                points[1] = new Point(x + ShapeRadius, y - ShapeRadius);
                points[2] = new Point(x, y + ShapeRadius);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.UpTriangle)
            {
                points = new Point[3];
                points[0] = new Point(x - ShapeRadius, y + ShapeRadius);
                points[1] = new Point(x + ShapeRadius, y + ShapeRadius);
                points[2] = new Point(x, y - ShapeRadius);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.LeftTriangle)
            {
                points = new Point[3];
                points[0] = new Point(x - ShapeRadius, y);
                points[1] = new Point(x + ShapeRadius, y - ShapeRadius);
                points[2] = new Point(x + ShapeRadius, y + ShapeRadius);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.RightTriangle)
            {
                points = new Point[3];
                points[0] = new Point(x + ShapeRadius, y);
                points[1] = new Point(x - ShapeRadius, y - ShapeRadius);
                points[2] = new Point(x - ShapeRadius, y + ShapeRadius);
                g.DrawPolygon(pen, points);
            }
            else if (shape == ShapeStyle.Plus)
            {
                g.DrawLine(pen, new Point(x, y - ShapeRadius), new Point(x, y + ShapeRadius));
                g.DrawLine(pen, new Point(x - ShapeRadius, y), new Point(x + ShapeRadius, y));
            }
            else if (shape == ShapeStyle.Splat)
            {
                // Splat is the Plus strokes and the Cross strokes drawn together, eight arms from
                // the center.
                g.DrawLine(pen, new Point(x, y - ShapeRadius), new Point(x, y + ShapeRadius));
                g.DrawLine(pen, new Point(x - ShapeRadius, y), new Point(x + ShapeRadius, y));
                g.DrawLine(pen, new Point(x - ShapeRadius, y - ShapeRadius), new Point(x + ShapeRadius, y + ShapeRadius));
                g.DrawLine(pen, new Point(x - ShapeRadius, y + ShapeRadius), new Point(x + ShapeRadius, y - ShapeRadius));
            }
            else if (shape == ShapeStyle.Star)
            {
                // The five strokes join a top point, two bottom corners and two side points at
                // height y - ShapeRadius / 2 + 1; with integer division a radius of 6 puts the
                // side points at y - 2, and a radius of 1 puts them at y + 1.
                g.DrawLine(pen, new Point(x - ShapeRadius, y - ShapeRadius / 2 + 1), new Point(x + ShapeRadius, y - ShapeRadius / 2 + 1));
                g.DrawLine(pen, new Point(x - ShapeRadius, y - ShapeRadius / 2 + 1), new Point(x + ShapeRadius, y + ShapeRadius));
                g.DrawLine(pen, new Point(x, y - ShapeRadius), new Point(x - ShapeRadius, y + ShapeRadius));
                g.DrawLine(pen, new Point(x, y - ShapeRadius), new Point(x + ShapeRadius, y + ShapeRadius));
                g.DrawLine(pen, new Point(x - ShapeRadius, y + ShapeRadius), new Point(x + ShapeRadius, y - ShapeRadius / 2 + 1));

            }
        }

		internal ShapeStyle ShapeByIndex(int i)
		{
			// The remainder is always 0 to 12 here and every value has a case, so the fallback
			// return is not reached; e.g. i = 14 gives 1, DownHome.
			int index = Math.Abs(i) % 13;
            switch (index)
            {
                case 0:
                    return ShapeStyle.Diamond;
                case 1:
                    return ShapeStyle.DownHome;
                case 2:
                    return ShapeStyle.UpHome;
                case 3:
                    return ShapeStyle.Box;
                case 4:
                    return ShapeStyle.Splat;
                case 5:
                    return ShapeStyle.Cross;
                case 6:
                    return ShapeStyle.DownTriangle;
                case 7:
                    return ShapeStyle.UpTriangle;
                case 8:
                    return ShapeStyle.LeftTriangle;
                case 9:
                    return ShapeStyle.RightTriangle;
                case 10:
                    return ShapeStyle.Plus;
                case 11:
                    return ShapeStyle.Star;
                case 12:
                    return ShapeStyle.Circle;
            }
            return ShapeStyle.Diamond;
		}

        internal ShapeStyle ShapeByIndex5(int i)
        {
            // The offset is added before Math.Abs, so positive and negative inputs shift
            // differently: i = 0 gives 5, Cross, i = 8 gives 0, Diamond, while i = -6 gives 1,
            // DownHome.
            int index = Math.Abs(i + 5) % 13;
            switch (index)
            {
                case 0:
                    return ShapeStyle.Diamond;
                case 1:
                    return ShapeStyle.DownHome;
                case 2:
                    return ShapeStyle.UpHome;
                case 3:
                    return ShapeStyle.Box;
                case 4:
                    return ShapeStyle.Splat;
                case 5:
                    return ShapeStyle.Cross;
                case 6:
                    return ShapeStyle.DownTriangle;
                case 7:
                    return ShapeStyle.UpTriangle;
                case 8:
                    return ShapeStyle.LeftTriangle;
                case 9:
                    return ShapeStyle.RightTriangle;
                case 10:
                    return ShapeStyle.Plus;
                case 11:
                    return ShapeStyle.Star;
                case 12:
                    return ShapeStyle.Circle;
            }
            return ShapeStyle.Diamond;
        }

		/// <summary>
		/// Maps any index onto a 40-entry palette that repeats every 40 values; e.g. i = 41 and i =
		/// -1 both give index 1, Lime.
		/// </summary>
		internal Color ColorByIndex(int i)
		{
			int index = Math.Abs(i) % 40;
			switch (index) 
			{
				case 0: 
					return Color.Yellow;
				case 1: 
					return Color.Lime;
				case 2: 
					return Color.LightCyan;
				case 3: 
					return Color.Pink;
				case 4: 
					return Color.Orange;
				case 5: 
					return Color.LightGreen;
				case 6: 
					return Color.MistyRose;
				case 7: 
					return Color.Beige;
				case 8: 
					return Color.LightCoral;
				case 9: 
					return Color.Gold;
				case 10: 
					return Color.BlanchedAlmond;
				case 11: 
					return Color.LightBlue;
				case 12: 
					return Color.Blue;
				case 13: 
					return Color.LightSalmon;
				case 14: 
					return Color.LightPink;
				case 15: 
					return Color.LightSteelBlue;
				case 16: 
					return Color.LightGoldenrodYellow;
				case 17: 
					return Color.LightSkyBlue;
				case 18: 
					return Color.LightYellow;
				case 19: 
					return Color.LightGreen;
                case 20:
                    return Color.Firebrick;
                case 21:
                    return Color.AliceBlue;
                case 22:
                    return Color.Plum;
                case 23:
                    return Color.PeachPuff;
                case 24:
                    return Color.GreenYellow;
                case 25:
                    return Color.Honeydew;
                case 26:
                    return Color.SeaGreen;
                case 27:
                    return Color.SeaShell;
                case 28:
                    return Color.OliveDrab;
                case 29:
                    return Color.Aqua;
                case 30:
                    return Color.Wheat;
                case 31:
                    return Color.Purple;
                case 32:
                    return Color.PaleGoldenrod;
                case 33:
                    return Color.PaleTurquoise;
                case 34:
                    return Color.RoyalBlue;
                case 35:
                    return Color.Salmon;
                case 36:
                    return Color.SeaShell;
                case 37:
                    return Color.DeepPink;
                case 38:
                    return Color.LemonChiffon;
                case 39:
                    return Color.Snow;
			}
			return Color.Lime;
		}

		/// <summary>
		/// Uses a palette ordered differently from ColorByIndex, with the index offset by 5 before
		/// Math.Abs; i = 0 lands on entry 5, Cyan, and i = 35 wraps to entry 0, Lime.
		/// </summary>
		internal Color ColorByIndex5(int i)
		{
			int index = Math.Abs(i + 5) % 40;
			switch (index) 
			{
				case 0: 
					return Color.Lime;
				case 1: 
					return Color.Yellow;
				case 2: 
					return Color.LightCyan;
				case 3: 
					return Color.Pink;
				case 4: 
					return Color.Orange;
				case 5: 
					return Color.Cyan;
				case 6: 
					return Color.MistyRose;
				case 7: 
					return Color.Beige;
				case 8: 
					return Color.LightCoral;
				case 9: 
					return Color.Gold;
				case 10: 
					return Color.BlanchedAlmond;
				case 11: 
					return Color.LightBlue;
				case 12: 
					return Color.Blue;
				case 13: 
					return Color.LightSalmon;
				case 14: 
					return Color.LightPink;
				case 15: 
					return Color.LightSteelBlue;
				case 16: 
					return Color.LightGoldenrodYellow;
				case 17: 
					return Color.LightSkyBlue;
				case 18: 
					return Color.LightYellow;
				case 19: 
					return Color.LightGreen;
                case 20:
                    return Color.Firebrick;
                case 21:
                    return Color.AliceBlue;
                case 22:
                    return Color.Plum;
                case 23:
                    return Color.PeachPuff;
                case 24:
                    return Color.GreenYellow;
                case 25:
                    return Color.Honeydew;
                case 26:
                    return Color.SeaGreen;
                case 27:
                    return Color.SeaShell;
                case 28:
                    return Color.OliveDrab;
                case 29:
                    return Color.Aqua;
                case 30:
                    return Color.Wheat;
                case 31:
                    return Color.Purple;
                case 32:
                    return Color.PaleGoldenrod;
                case 33:
                    return Color.PaleTurquoise;
                case 34:
                    return Color.RoyalBlue;
                case 35:
                    return Color.Salmon;
                case 36:
                    return Color.SeaShell;
                case 37:
                    return Color.DeepPink;
                case 38:
                    return Color.LemonChiffon;
                case 39:
                    return Color.Snow;
			}
			return Color.Lime;
		}

		/// <summary>
		/// The palette order here differs from ColorByIndex at entries 0, 1 and 10; with the offset
		/// of 10, i = 0 lands on entry 10, Yellow, and i = 30 wraps to entry 0, Lime.
		/// </summary>
		internal Color ColorByIndex10(int i)
		{
			int index = Math.Abs(i + 10) % 40;
			switch (index) 
			{
				case 0: 
					return Color.Lime;
				case 1: 
					return Color.BlanchedAlmond;
				case 2: 
					return Color.LightCyan;
				case 3: 
					return Color.Pink;
				case 4: 
					return Color.Orange;
				case 5: 
					return Color.LightGreen;
				case 6: 
					return Color.MistyRose;
				case 7: 
					return Color.Beige;
				case 8: 
					return Color.LightCoral;
				case 9: 
					return Color.Gold;
				case 10: 
					return Color.Yellow;
				case 11: 
					return Color.LightBlue;
				case 12: 
					return Color.Blue;
				case 13: 
					return Color.LightSalmon;
				case 14: 
					return Color.LightPink;
				case 15: 
					return Color.LightSteelBlue;
				case 16: 
					return Color.LightGoldenrodYellow;
				case 17: 
					return Color.LightSkyBlue;
				case 18: 
					return Color.LightYellow;
				case 19: 
					return Color.LightGreen;
                case 20:
                    return Color.Firebrick;
                case 21:
                    return Color.AliceBlue;
                case 22:
                    return Color.Plum;
                case 23:
                    return Color.PeachPuff;
                case 24:
                    return Color.GreenYellow;
                case 25:
                    return Color.Honeydew;
                case 26:
                    return Color.SeaGreen;
                case 27:
                    return Color.SeaShell;
                case 28:
                    return Color.OliveDrab;
                case 29:
                    return Color.Aqua;
                case 30:
                    return Color.Wheat;
                case 31:
                    return Color.Purple;
                case 32:
                    return Color.PaleGoldenrod;
                case 33:
                    return Color.PaleTurquoise;
                case 34:
                    return Color.RoyalBlue;
                case 35:
                    return Color.Salmon;
                case 36:
                    return Color.SeaShell;
                case 37:
                    return Color.DeepPink;
                case 38:
                    return Color.LemonChiffon;
                case 39:
                    return Color.Snow;
			}
			return Color.Lime;
		}

		internal string Format(double dValue)
		{
			string sValue = "";
			// Each of the three bands multiplies the value by 1e6, 1e9 or 1e12 and appends its
			// prefix, u, n or p. Values above 0.001, zero and negatives get plain ToString with no
			// suffix.
			if(dValue <= 0.001 && dValue > 0.000001 )
			{
				// Band edges are inclusive at the top: exactly 0.001 falls in this band and
				// becomes 1000u, and exactly 0.000001 falls in the next band and becomes 1000n.
				// The multiply is in floating point, so some inputs pick up trailing digits from
				// ToString.
				dValue *= 1000000;
				sValue = String.Format("{0}u", dValue.ToString());
			}
			else if(dValue <= 0.000001 && dValue > 0.000000001)
			{
				dValue *= 1000000000;
				sValue = String.Format("{0}n", dValue.ToString());
			}
			else if(dValue <= 0.000000001 && dValue > 0.000000000001)
			{
				dValue *= 1000000000000;
				sValue = String.Format("{0}p", dValue.ToString());
			}
			else 
			{
				sValue = dValue.ToString();
			}
			return sValue;
		}

		internal string GetFieldName(object item, Hashtable componentNames,
													 IContainer container)
		{
			// A name stored on an earlier call is returned at once without reflection, so the
			// table must be kept for as long as the names are needed.
			if(componentNames.Contains(item))
				return componentNames[item] as string; // stored response
			
			// create response, in routine as "field name" is a method
			FieldInfo[] fields = container.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | 
																			BindingFlags.Instance);
			
			// NOTE: "IsAssignableFrom" is used below. Suggest reading up on this 
			// if unfamiliar with this method.
			Type itemType = item.GetType();
			// A field matches only if its declared type can hold the item's runtime type and it
			// refers to this exact object, compared by reference.
			for(int i=0; i<fields.Length; i++)
			{
				if(fields[i].FieldType.IsAssignableFrom(itemType)  &&  
					fields[i].GetValue(container) == item)
				{
					// Only successful lookups are stored; when no field matches, null is returned
					// and the next call scans the fields again.
					componentNames[item] = fields[i].Name;
					return fields[i].Name;
				}
			}
			return null;	// none of the var fields is of type t
		}
		#region Axis Utility 

		#region Axis Scaling 
		/// <summary>
		/// Inputs below 1 come back unchanged. From 1 to 10 the value is truncated to an integer.
		/// Above 10 it is truncated, then raised to the next even number up to 40, or to the next
		/// multiple of five above 40; e.g. 13.4 gives 14 and 43.2 gives 45.
		/// </summary>
		internal double RoundUpOnePlus(double input)
		{
			if(input >= 1 && input <= 10)
			{
				input = (int)input;
			}
			else if(input >10 && input <= 40)
			{
				input = (int)input;
				if(input%2 !=0)
				{
					input = (int)(input/2)+1;
					input= input * 2;
				}
			}
			else if(input >40)
			{
				input = (int)input;
				if(input%5 !=0)
				{
					input = (int)(input/5)+1;
					input= input * 5;
				}
			}
			return input;
		}

		/// <summary>
		/// Same bands as RoundUpOnePlus, but the value is lowered instead; e.g. 13.4 gives 12, 43.2
		/// gives 40 and 7.8 gives 7.
		/// </summary>
		internal double RoundDownOnePlus(double input)
		{
			if(input >= 1 && input <= 10)
			{
				input = (int)input;
			}
			else if(input >10 && input <= 40)
			{
				input = (int)input;
				if(input%2 != 0)
				{
					input = (int)(input/2);
					input= input * 2;
				}
			}else if(input >40)
			{
				input = (int)input;
				if(input%5 != 0)
				{
					input = (int)(input/5);
					input= input * 5;
				}
			}
			return input;
		}

		/// <summary>
		/// Splits the magnitude into a mantissa from 1 to 10 and a power of ten, scales the
		/// mantissa to sig digits, snaps it with RoundUpOnePlus or RoundDownOnePlus, then rebuilds
		/// the value and restores the sign. Example with sig = 2 and isUp: 3556 gives exponent 3
		/// and mantissa 3.556, scaled to 35.56, snapped to 36, giving 3.6 * 10^3 = 3600.
		/// </summary>
		internal double Round(double input, int sig, bool isUp)
		{
			// These three values are returned before sig is checked, so an invalid sig produces no
			// message for them.
			if(input ==1 || input == -1 || input == 0)
				return input;

			bool isPositive;
			if(input > 0)
			{
				isPositive = true;
			}
			else
			{
				isPositive = false;
			}

			 input = Math.Abs(input);
			 double value;
			 double exponentValue;
			 
			// For magnitudes of 1 or less the exponent is one below the truncated log, which keeps
			// the mantissa from 1 to 10; e.g. 0.0234 has log -1.63, so exponent -2 and mantissa
			// 2.34, and with sig = 2 rounding up it becomes 24, then 0.024.
			if(input > 1)
			{
				exponentValue = (int)Math.Log10(input);

				value = Math.Log10(input) - (int)Math.Log10(input);
			}
			else
			{
				value = Math.Log10(input) -((int)Math.Log10(input)-1);
				exponentValue = (int)Math.Log10(input)-1;
			}

			double retValue = Math.Pow(10, value);
			// Accepts sig from 1 to 309, since log10 of double.MaxValue is about 308.25; outside
			// that range a message box is shown and -1 is returned.
			if(sig <= 0 || sig > Math.Log10(double.MaxValue)+1)
			{
				MessageBox.Show("Invalid Paramenter. Significant number have to be greater than 1");
				return -1;
			}
			
			// The scaled mantissa lies from 10^(sig-1) up to just under 10^sig, which selects the
			// snapping band; with sig = 1 it stays from 1 to 10 and is only truncated.
			retValue = retValue * Math.Pow(10, (sig-1));

			if(isUp == true)
			{
				retValue = RoundUpOnePlus(retValue);
			}
			else
			{
				retValue = RoundDownOnePlus(retValue);
			}

			retValue = retValue / Math.Pow(10, (sig-1));

			double dRetValue = retValue * Math.Pow(10, exponentValue);
			if(isPositive == false)
			{
				dRetValue = -dRetValue;
			}
			return dRetValue;
		}
		#endregion Axis Scaling		
		#region Axis Tick Round
		/// <summary>
		/// Truncates toward zero, then moves odd results one step to an even neighbor in the
		/// requested direction; e.g. 7.9 gives 8 when isUp and 6 otherwise, and -3.2 gives -2 when
		/// isUp because the remainder of -3 is -1.
		/// </summary>
		internal int				roundToInt(double vd, bool isUp) 
		{			
			int intValue = (int) vd;
			if (intValue % 2 == 0) 
			{
				return intValue;
			} 
			else 
			{
				if(isUp)
					intValue = intValue +1;
				else
					intValue = intValue-1;
				return intValue;
			}
		}


		/// <summary>
		/// Truncates toward zero and bumps odd results up by one, so 5.5 gives 6 and 4.9 gives 4.
		/// </summary>
		internal int IntUp( double vd) 
		{
			int intValue = (int) vd;

			if (intValue % 2 == 0) 
			{
				return intValue;
			} 
			else 
			{
					intValue = intValue +1;
				return intValue;
			}
		}
		/**
		 * Returns (vd + 1) / 2.
		 *
		 * @param vd the operand
		 * @return int
		 */
		internal int IntHalfUp(double vd) 
		{
			// Makes the truncated value even as IntUp does, then halves it; e.g. 5.2 gives 3 and
			// 4.8 gives 2.
			int intValue = (int) vd;

			if (intValue % 2 == 0) 
			{
				return intValue / 2;
			} 
			else 
			{
					intValue = intValue +1;
				return intValue / 2;
			}
		}
		#endregion Axis Tick Round
		#region Max & Min
		/// <summary>
		/// On ties the max helpers return v1 and the min helpers return v2; if either double or
		/// float argument is NaN the comparison is false, so max returns v2 and min returns v1.
		/// </summary>
		internal double GetMaxFrom(double v1, double v2) 
		{
			return (v1 >= v2) ? v1 : v2;
		}

		internal double GetMinFrom(double v1, double v2) 
		{
			return (v1 >= v2) ? v2 : v1;
		}

		internal  float GetMaxFrom(float v1, float  v2) 
		{
			return (v1 >= v2) ? v1 : v2;
		}

		internal float GetMinFrom(float v1, float v2) 
		{
			return (v1 >= v2) ? v2 : v1;
		}

		internal int GetMaxIntOf(int v1, int v2) 
		{
			return (v1 >= v2) ? v1 : v2;
		}

		internal int GetMinIntOf(int v1, int v2) 
		{
			return (v1 >= v2) ? v2 : v1;
		}
		#endregion Max & Min
		#region Zoom 

		/// <summary>
		/// The quadrant tests compare a moving point with a base point using strict inequalities,
		/// so if either coordinate equals the base value all four return false.
		/// </summary>
		internal bool IsTopLeft(int moveX, int moveY, int baseX, int baseY)
		{
			if(moveX < baseX && moveY < baseY)	
			{
				return true;
			}
			return false;
		}

		internal bool IsBottomRight(int moveX, int moveY, int baseX, int baseY)
		{
			if(moveX > baseX && moveY > baseY)	
			{
				return true;
			}
			return false;
		}

		internal bool IsTopRight(int moveX, int moveY, int baseX, int baseY)
		{
			if(moveX > baseX && moveY < baseY)	
			{
				return true;
			}
			return false;
		}

		internal bool IsBottomLeft(int moveX, int moveY, int baseX, int baseY)
		{
			if(moveX < baseX && moveY > baseY)	
			{
				return true;
			}
			return false;
		}
		#endregion zoom out
		#endregion Util For Axis
		internal void CheckValidFormatPrefix(GraphBase parent, Axis axis)
		{
		}

		internal void CheckValidFormatPrefix(GraphBase parent, string format)
		{
		}
	}

	/// <summary>
	/// Typed wrapper over TraceCollection for XYTrace items, which can be owned by either an
	/// XYGraph or a ComplexGraph.
	/// </summary>
	[Serializable]
	public class XYTraceCollection : TraceCollection
	{
		public XYTraceCollection(XYGraph parentControl)
			: base(parentControl)
		{}

		public XYTraceCollection(ComplexGraph parentControl)
			: base(parentControl)
		{}

		// indexer
		[TypeConverter(typeof(ComponentConverter))]
		public new XYTrace this[int index]
		{
			// The stored item is cast to XYTrace, so an element of any other type makes the getter
			// throw InvalidCastException.
			get { return (XYTrace)List[index]; }
			set { List[index] = value; }
		}

		public int Add(XYTrace trace)
		{
			return base.Add(trace);				// returns ArrayList.Add() results; i.e. the collection index of added item
		}

		public void AddRange(XYTrace[] traces)
		{
			base.AddRange(traces);
		}

		public void AddRange(XYTraceCollection traces)
		{
			base.AddRange(traces);
		}

		public void CopyTo(XYTrace[] array, int index)
		{
			// Copies from the underlying List into the typed array starting at the given index.
			List.CopyTo(array, index);
		}

		public void Insert(int index, XYTrace trace)
		{
			base.Insert(index, trace);
		}
	}
}
