/*
 * Turns a validated plot scene into SVG, PNG or PDF using one shared data-to-plot mapping, and
 * turns a validated triangle mesh into legacy VTK or VTU text. Each public entry point calls
 * Validate first. Bounds.Of then finds the data extent, which PlotX and PlotY map into a box inset
 * by Margin on the left and bottom and by 16 units on the top and right. SVG and PNG use a
 * top-left origin, while the PDF path flips Y. The PNG and PDF writers build their container bytes
 * by hand, including chunk checksums and cross-reference offsets.
 */
namespace SS.Compiler;

// Deterministic renderer: axes, gridless scientific line art, and no platform font dependency.
public static class ScientificPlotRenderer
{
    private const int Margin = 48;
    /// <summary>
    /// The extent covers every point of every series, and the Y range widens to Lower and Upper
    /// where present, so those bounds stay inside the box even though only Y is drawn.
    /// </summary>
    private sealed record Bounds(double XMin, double XMax, double YMin, double YMax)
    { public static Bounds Of(PlotScene s) {
        var xmin=s.Series.Min(a=>a.Points.Min(p=>p.X)); var xmax=s.Series.Max(a=>a.Points.Max(p=>p.X));
        var ymin=s.Series.Min(a=>a.Points.Min(p=>p.Lower ?? p.Y)); var ymax=s.Series.Max(a=>a.Points.Max(p=>p.Upper ?? p.Y));
        // A flat extent would make PlotX or PlotY divide by zero, so it is padded by half a unit
        // on each side: if every X is 3, the range becomes 2.5 to 3.5 and every point sits at the
        // horizontal middle.
        if(xmin==xmax){xmin-=.5;xmax+=.5;}if(ymin==ymax){ymin-=.5;ymax+=.5;}return new(xmin,xmax,ymin,ymax);
    }}
    public static string Svg(PlotScene scene)
    {
        scene.Validate(); var b=Bounds.Of(scene); var sb=new System.Text.StringBuilder();
        // Title, labels, names and colours all pass through Escape, so markup characters in them
        // cannot break the SVG document.
        sb.Append("<svg xmlns=\"http://www.w3.org/2000/svg\" role=\"img\" aria-label=\"").Append(Escape(scene.Title)).Append("\" width=\"").Append(scene.Width).Append("\" height=\"").Append(scene.Height).Append("\" viewBox=\"0 0 ").Append(scene.Width).Append(' ').Append(scene.Height).Append("\">");
        sb.Append("<rect width=\"100%\" height=\"100%\" fill=\"white\"/><title>").Append(Escape(scene.Title)).Append("</title><desc>").Append(Escape(scene.AccessibleSummary())).Append("</desc>");
        // Axes, along the plot box edges: with 800 by 500 the path is M48 16V452H784.
        sb.Append("<path d=\"M").Append(Margin).Append(" 16V").Append(scene.Height-Margin).Append('H').Append(scene.Width-16).Append("\" fill=\"none\" stroke=\"#111827\"/>");
        foreach (var series in scene.Series)
        {
            // Each point becomes one "x,y" pair with three decimals, mapped through the same PlotX
            // and PlotY that the raster output uses.
            var pts=string.Join(' ',series.Points.Select(p=>$"{PlotX(p.X,b,scene.Width):F3},{PlotY(p.Y,b,scene.Height):F3}"));
            sb.Append("<polyline data-name=\"").Append(Escape(series.Name)).Append("\" points=\"").Append(pts).Append("\" fill=\"none\" stroke=\"").Append(Escape(series.Color)).Append("\" stroke-width=\"2\"/>");
        }
        sb.Append("<text x=\"").Append(scene.Width/2).Append("\" y=\"").Append(scene.Height-10).Append("\" text-anchor=\"middle\">").Append(Escape(scene.XLabel)).Append("</text><text x=\"16\" y=\"").Append(scene.Height/2).Append("\">").Append(Escape(scene.YLabel)).Append("</text></svg>"); return sb.ToString();
    }
    public static byte[] Png(PlotScene scene)
    {
        // The canvas starts white at three bytes per pixel, and checked makes an oversized
        // Width*Height throw OverflowException instead of allocating a wrapped size.
        scene.Validate(); var b=Bounds.Of(scene); var pixels=Enumerable.Repeat((byte)255,checked(scene.Width*scene.Height*3)).ToArray();
        // Axes are drawn as crisp one-pixel ink marks, then lines are rasterized after mapping data coordinates to the same plot box as SVG.
        DrawLine(pixels,scene.Width,scene.Height,Margin,scene.Height-Margin,scene.Width-16,scene.Height-Margin,20,24,31);DrawLine(pixels,scene.Width,scene.Height,Margin,16,Margin,scene.Height-Margin,20,24,31);
        // Consecutive points are joined segment by segment after rounding to whole pixels, so a
        // series with only one point draws nothing here.
        foreach(var series in scene.Series)for(var i=1;i<series.Points.Count;i++)DrawLine(pixels,scene.Width,scene.Height,(int)Math.Round(PlotX(series.Points[i-1].X,b,scene.Width)),(int)Math.Round(PlotY(series.Points[i-1].Y,b,scene.Height)),(int)Math.Round(PlotX(series.Points[i].X,b,scene.Width)),(int)Math.Round(PlotY(series.Points[i].Y,b,scene.Height)),37,99,235);
        // Each scanline gets one leading filter byte, left at zero (no filtering), followed by the
        // row's 3*Width pixel bytes; a width of 800 gives rows of 2401 bytes.
        var raw=new byte[scene.Height*(1+scene.Width*3)];
        for(var y=0;y<scene.Height;y++)Buffer.BlockCopy(pixels,y*scene.Width*3,raw,y*(1+scene.Width*3)+1,scene.Width*3);
        // leaveOpen keeps compressed usable afterwards, and the inner using must end before
        // ToArray so the zlib stream flushes its final block and checksum.
        using var compressed=new System.IO.MemoryStream();using(var z=new System.IO.Compression.ZLibStream(compressed,System.IO.Compression.CompressionLevel.SmallestSize,true))z.Write(raw);
        // IHDR is 13 bytes: big-endian width and height, bit depth 8 and colour type 2 (RGB), with
        // compression, filter and interlace left at zero; IEND carries no data.
        using var ms=new System.IO.MemoryStream();ms.Write(new byte[]{137,80,78,71,13,10,26,10});Span<byte>i32=stackalloc byte[13];System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(i32,scene.Width);System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(i32[4..],scene.Height);i32[8]=8;i32[9]=2;Chunk(ms,"IHDR",i32.ToArray());Chunk(ms,"IDAT",compressed.ToArray());Chunk(ms,"IEND",[]);return ms.ToArray();
    }
    public static byte[] Pdf(PlotScene scene)
    {
        // The PDF origin is bottom-left, so every Y is written as Height minus PlotY: with a
        // height of 500, YMin lands at 48 and YMax at 484.
        scene.Validate(); var b=Bounds.Of(scene);var content=new System.Text.StringBuilder($"0.5 w {Margin} {Margin} m {scene.Width-16} {Margin} l S {Margin} {Margin} m {Margin} {scene.Height-16} l S\n");
        foreach(var series in scene.Series){var first=series.Points[0];content.Append(F(PlotX(first.X,b,scene.Width))).Append(' ').Append(F(scene.Height-PlotY(first.Y,b,scene.Height))).Append(" m ");foreach(var p in series.Points.Skip(1))content.Append(F(PlotX(p.X,b,scene.Width))).Append(' ').Append(F(scene.Height-PlotY(p.Y,b,scene.Height))).Append(" l ");content.Append("S\n");}
        // Objects are numbered 1 to 4 by their list position, and the Catalog, Pages and Page
        // references depend on that order; Length is the ASCII byte count of the content stream.
        var stream=content.ToString();var objects=new List<string>{"<< /Type /Catalog /Pages 2 0 R >>","<< /Type /Pages /Kids [3 0 R] /Count 1 >>",$"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {scene.Width} {scene.Height}] /Contents 4 0 R >>",$"<< /Length {System.Text.Encoding.ASCII.GetByteCount(stream)} >>\nstream\n{stream}endstream"};
        // offsets[0] is a placeholder for the xref free entry, and each real offset is the byte
        // count of everything written before that object's header.
        var sb=new System.Text.StringBuilder("%PDF-1.4\n");var offsets=new List<int>{0};for(var i=0;i<objects.Count;i++){offsets.Add(System.Text.Encoding.ASCII.GetByteCount(sb.ToString()));sb.Append(i+1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");}
        var xref=System.Text.Encoding.ASCII.GetByteCount(sb.ToString());sb.Append("xref\n0 5\n0000000000 65535 f \n");foreach(var off in offsets.Skip(1)){sb.Append(off.ToString("D10",System.Globalization.CultureInfo.InvariantCulture)).Append(" 00000 n \n");}sb.Append("trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");return System.Text.Encoding.ASCII.GetBytes(sb.ToString());
    }
    /// <summary>
    /// Maps XMin to Margin and XMax to width-16, so a width of 800 gives 48 to 784.
    /// </summary>
    private static double PlotX(double x,Bounds b,int width)=>Margin+(x-b.XMin)/(b.XMax-b.XMin)*(width-Margin-16);
    /// <summary>
    /// The mapping is inverted so that larger values go up: with a height of 500, YMin maps to 452
    /// and YMax to 16.
    /// </summary>
    private static double PlotY(double y,Bounds b,int height)=>height-Margin-(y-b.YMin)/(b.YMax-b.YMin)*(height-Margin-16);
    /// <summary>
    /// F writes at most three decimals in the invariant culture, so the separator is always a
    /// period; Escape HTML-encodes angle brackets, ampersands and quotes for SVG text and
    /// attributes.
    /// </summary>
    private static string F(double v)=>v.ToString("0.###",System.Globalization.CultureInfo.InvariantCulture);private static string Escape(string value)=>System.Net.WebUtility.HtmlEncode(value);
    /// <summary>
    /// Integer Bresenham stepping from (x0,y0) to (x1,y1) touches both endpoints. The unsigned
    /// casts turn negative coordinates into large values, so each off-canvas pixel is skipped with
    /// one comparison per axis.
    /// </summary>
    private static void DrawLine(byte[] p,int w,int h,int x0,int y0,int x1,int y1,byte r,byte g,byte b)
    { var dx=Math.Abs(x1-x0);var sx=x0<x1?1:-1;var dy=-Math.Abs(y1-y0);var sy=y0<y1?1:-1;var err=dx+dy;while(true){if((uint)x0<(uint)w&&(uint)y0<(uint)h){var i=(y0*w+x0)*3;p[i]=r;p[i+1]=g;p[i+2]=b;}if(x0==x1 && y0==y1)break;var e2=2*err;if(e2>=dy){err+=dy;x0+=sx;}if(e2<=dx){err+=dx;y0+=sy;}}}
    /// <summary>
    /// Writes the length, type, data, then a CRC over type plus data only, following the PNG chunk
    /// layout; the length field counts data bytes alone.
    /// </summary>
    private static void Chunk(System.IO.Stream s,string type,byte[] data){Span<byte>n=stackalloc byte[4];System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(n,data.Length);s.Write(n);byte[] t=System.Text.Encoding.ASCII.GetBytes(type);s.Write(t);s.Write(data);byte[] crcdata=new byte[t.Length+data.Length];t.CopyTo(crcdata,0);data.CopyTo(crcdata,t.Length);System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(n,Crc32(crcdata));s.Write(n);} 
    /// <summary>
    /// Bitwise reflected CRC-32 that starts from all ones and is inverted at the end.
    /// </summary>
    private static uint Crc32(byte[] bytes){uint c=0xffffffff;foreach(var x in bytes){c^=x;for(int i=0;i<8;i++)c=(c&1)!=0?0xedb88320^(c>>1):c>>1;}return c^0xffffffff;}}
/// <summary>
/// Validate rejects empty or non-finite geometry, triangle indices outside 0..Count-1 or repeated
/// within one triangle, and point fields that are unnamed, non-finite or not one value per point.
/// It returns the same instance, so calls can chain.
/// </summary>
public sealed record ScientificMesh(IReadOnlyList<(double X,double Y,double Z)>Points,IReadOnlyList<(int A,int B,int C)>Triangles,IReadOnlyDictionary<string,IReadOnlyList<double>>PointFields){public ScientificMesh Validate(){if(Points.Count==0||Triangles.Count==0||Points.Any(p=>!double.IsFinite(p.X)||!double.IsFinite(p.Y)||!double.IsFinite(p.Z)))throw new VisualizationException("SS5204","Mesh geometry must be finite and nonempty.");if(Triangles.Any(t=>t.A<0||t.B<0||t.C<0||t.A>=Points.Count||t.B>=Points.Count||t.C>=Points.Count||t.A==t.B||t.B==t.C||t.A==t.C))throw new VisualizationException("SS5205","Mesh topology is invalid.");if(PointFields.Any(f=>string.IsNullOrWhiteSpace(f.Key)||f.Value.Count!=Points.Count||f.Value.Any(v=>!double.IsFinite(v))))throw new VisualizationException("SS5206","Point fields must be named, finite, and match point count.");return this;}}
public static class ScientificInterchange{
    /// <summary>
    /// The POLYGONS size counts every integer in the list: each triangle line holds a leading 3
    /// plus three indices, so 10 triangles give 40. Fields are sorted by ordinal key so the output
    /// does not depend on dictionary order.
    /// </summary>
    public static string Vtk(ScientificMesh mesh){mesh.Validate();var sb=new System.Text.StringBuilder("# vtk DataFile Version 3.0\nSS scientific mesh\nASCII\nDATASET POLYDATA\n");sb.Append("POINTS ").Append(mesh.Points.Count).Append(" double\n");foreach(var p in mesh.Points)sb.Append(PlotScene.F(p.X)).Append(' ').Append(PlotScene.F(p.Y)).Append(' ').Append(PlotScene.F(p.Z)).Append('\n');sb.Append("POLYGONS ").Append(mesh.Triangles.Count).Append(' ').Append(mesh.Triangles.Count*4).Append('\n');foreach(var t in mesh.Triangles)sb.Append("3 ").Append(t.A).Append(' ').Append(t.B).Append(' ').Append(t.C).Append('\n');if(mesh.PointFields.Count>0){sb.Append("POINT_DATA ").Append(mesh.Points.Count).Append('\n');foreach(var f in mesh.PointFields.OrderBy(x=>x.Key,StringComparer.Ordinal)){sb.Append("SCALARS ").Append(f.Key).Append(" double 1\nLOOKUP_TABLE default\n");foreach(var v in f.Value)sb.Append(PlotScene.F(v)).Append('\n');}}return sb.ToString();}
    /// <summary>
    /// offsets holds each cell's end position in connectivity, so two triangles give "3 6". The
    /// types array repeats one cell type code per triangle, and field names are HTML-encoded for
    /// use in XML attributes.
    /// </summary>
    public static string Vtu(ScientificMesh mesh){mesh.Validate();var pts=string.Join(' ',mesh.Points.SelectMany(p=>new[]{PlotScene.F(p.X),PlotScene.F(p.Y),PlotScene.F(p.Z)}));var ids=string.Join(' ',mesh.Triangles.SelectMany(t=>new[]{t.A,t.B,t.C}));var offs=string.Join(' ',Enumerable.Range(1,mesh.Triangles.Count).Select(i=>i*3));var data=string.Concat(mesh.PointFields.OrderBy(x=>x.Key,StringComparer.Ordinal).Select(f=>$"<DataArray type=\"Float64\" Name=\"{System.Net.WebUtility.HtmlEncode(f.Key)}\" format=\"ascii\">{string.Join(' ',f.Value.Select(PlotScene.F))}</DataArray>"));return $"<?xml version=\"1.0\"?><VTKFile type=\"UnstructuredGrid\" version=\"1.0\" byte_order=\"LittleEndian\"><UnstructuredGrid><Piece NumberOfPoints=\"{mesh.Points.Count}\" NumberOfCells=\"{mesh.Triangles.Count}\"><PointData>{data}</PointData><Points><DataArray type=\"Float64\" NumberOfComponents=\"3\" format=\"ascii\">{pts}</DataArray></Points><Cells><DataArray type=\"Int32\" Name=\"connectivity\" format=\"ascii\">{ids}</DataArray><DataArray type=\"Int32\" Name=\"offsets\" format=\"ascii\">{offs}</DataArray><DataArray type=\"UInt8\" Name=\"types\" format=\"ascii\">{string.Join(' ',Enumerable.Repeat(5,mesh.Triangles.Count))}</DataArray></Cells></Piece></UnstructuredGrid></VTKFile>";}
}
