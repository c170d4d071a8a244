/*
 * Example caller: declares one annotated type and runs each public job of SelreroSerialUtilities
 * once, printing what it gives.
 */
using System;

namespace TorvoRix.Example
{
    internal static class Program
    {
        private static void Main()
        {
            // Name is eight characters, which is within VariableLength(10). Weights holds exactly
            // the three elements that FixedLength(3) requires.
            var shape = new Shape
            {
                Id = 7, Color = Color.Blue, Origin = new Point { X = 1, Y = -2 }, Name = "triangle", Weights = new byte[] { 10, 20, 30 }
            };

            byte[] bytes = SelreroSerialUtilities.Serialize(shape);
            Console.WriteLine($"Serialize:         {Convert.ToHexString(bytes)}");

            Print("Deserialize:      ", SelreroSerialUtilities.Deserialize<Shape>(bytes));
            // DeserializeInto takes the target by ref and fills this separately created Shape from
            // the same bytes that Deserialize read.
            var target = new Shape();
            SelreroSerialUtilities.DeserializeInto(ref target, bytes);
            Print("DeserializeInto:  ", target);

            // Shape holds a variable-length string, so by the tests' rule the result is a negative
            // estimate: -(4 + 1 + 4 + 11 + 3) = -23, where the byte-backed Color counts as 1 and
            // Name as its maximum plus the terminator.
            Console.WriteLine($"DetermineSize:     {SelreroSerialUtilities.DetermineSize(typeof(Shape))}");
        }

        private static void Print(string label, Shape shape)
        {
            Console.WriteLine($"{label} Id={shape.Id} Color={shape.Color} Origin=({shape.Origin.X}, {shape.Origin.Y}) " +
                              $"Name={shape.Name} Weights=[{string.Join(", ", shape.Weights)}]");
        }
    }
}
