using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// A multipart/form-data body for a WWW post: BeginWrite, a Write for each field, EndWrite; then
/// BYTES is the body and Headers its Content-Type.
/// </summary>
public class PostStream
{
    private readonly string boundary = "----PostStream" + System.DateTime.Now.Ticks.ToString("x");

    private MemoryStream stream = new MemoryStream();

    public Dictionary<string, string> Headers = new Dictionary<string, string>();

    public byte[] BYTES
    {
        get { return stream.ToArray(); }
    }

    public void BeginWrite(bool isNew)
    {
        if (isNew)
        {
            stream = new MemoryStream();
        }
        Headers["Content-Type"] = "multipart/form-data; boundary=" + boundary;
    }

    public void Write(string name, string value)
    {
        add("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
    }

    public void EndWrite()
    {
        add("--" + boundary + "--\r\n");
    }

    private void add(string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }
}
