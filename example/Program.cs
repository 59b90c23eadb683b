using System;

// The example plays the engine's part for one gameplay scene; the scene comes with the germ round.
class Program
{
    static void Main()
    {
        Console.WriteLine("Example: no scene yet.");
    }
}
