// Stand-in for hello.exe, the outside program that TestZip.zip installs.
using System;

class Hello
{
    static void Main()
    {
        Console.WriteLine("hello.exe is running");
    }
}
