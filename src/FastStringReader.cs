using System.IO;

/// <summary>
/// Disposable reader over a string; ReadLine returns each line without its line break, then null.
/// </summary>
public class FastStringReader : StringReader
{
    public FastStringReader(string text) : base(text)
    {
    }
}
