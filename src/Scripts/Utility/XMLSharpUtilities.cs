/*
 * A StringWriter whose Encoding reports the constructor's encoding instead of the default UTF-16.
 */
using System.Text;
using System.IO;

public class StringWriterWithEncoding : StringWriter
{
    private Encoding _encoding;

    public StringWriterWithEncoding(Encoding encoding)
    {
        _encoding = encoding;
    }

    public override Encoding Encoding
    {
        get { return _encoding; }
    }
}
