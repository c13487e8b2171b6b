using System;
using System.IO;
using System.Text;
using VelneNix.Maths;

// Renders fractal simplex noise through a colour ramp, as a map of water, land and snow, and writes
// it as a binary PPM (P6) image. Usage: NoiseTexture [path, default texture.ppm] [size, default 256]
string path = args.Length > 0 ? args[0] : "texture.ppm";
int size = args.Length > 1 ? int.Parse(args[1]) : 256;

// Each row is a stop: position, then red, green, blue and alpha.
Func<float, Rgba> ramp = Func1.RgbaMap(new float[,]
{
    { 0.00f, 0.05f, 0.10f, 0.40f, 1f },
    { 0.45f, 0.20f, 0.55f, 0.85f, 1f },
    { 0.55f, 0.25f, 0.60f, 0.20f, 1f },
    { 0.80f, 0.95f, 0.95f, 0.95f, 1f },
});
Func<Vector, float> height = Func2.Noise.Scale(4f).Fbm(5).Multiply(0.6f).To01().Clamp01();
Func<Vector, Rgba> texture = height.Select(ramp);

byte[] pixels = new byte[size * size * 3];
for (int y = 0; y < size; y++)
{
    for (int x = 0; x < size; x++)
    {
        Rgba colour = texture(new Vector((float)x / size, (float)y / size)).Clamped;
        int index = (y * size + x) * 3;
        pixels[index] = (byte)(colour.R * 255f + 0.5f);
        pixels[index + 1] = (byte)(colour.G * 255f + 0.5f);
        pixels[index + 2] = (byte)(colour.B * 255f + 0.5f);
    }
}

using (FileStream file = File.Create(path))
{
    file.Write(Encoding.ASCII.GetBytes($"P6\n{size} {size}\n255\n"));
    file.Write(pixels);
}
Console.WriteLine($"Wrote {path}, {size} x {size} pixels");
