/*
 * Supplies an avatar image for a person: if image bytes are given and initials are not forced,
 * those bytes are used directly; otherwise a 96 by 96 bitmap is drawn with a background colour and
 * the name's initials in white, encoded, and stored back into Data. The image source is built on
 * the first read of Source and then cached until Source is assigned again. The colour index is
 * static, so each generated avatar in the app takes the next colour in the list.
 */
namespace SpotClientApp.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using SkiaSharp;
    using Xamarin.Forms;
    using Serilog;

    public class Headshot : BindableObject
    {
        public string Name { get; set; }

        public string Mail { get; set; }

        readonly ILogger _log = Log.ForContext<Headshot>();

        readonly int WIDTH = 96;
        readonly int HEIGHT = 96;

        public Headshot(string name, string mail, byte[] data, bool forceInitials = false)
        {
            Name = name;
            Mail = mail;
            Data = data;

            _forceInitials = forceInitials;
        }

        public byte[] Data { get; set; }

        public int Offset { get; set; }

        /// <summary>
        /// Takes the upper-cased first character of each space-separated word of the trimmed name,
        /// skipping empty parts from repeated spaces, so "ada  lovelace" gives "AL"; a null or
        /// blank name gives an empty string.
        /// </summary>
        private string GetInitials()
        {
            try
            {
                var initials = new List<char>();
                var name = Name?.Trim();

                if (!string.IsNullOrEmpty(name))
                {
                    foreach (var part in name.Split(' '))
                    {
                        if (!string.IsNullOrEmpty(part?.Trim()))
                            initials.Add(part.ToUpper()[0]);
                    }
                }

                return String.Join("", initials.ToArray());
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and an empty string is returned, so Source
                // draws only the coloured square.
                _log.Error(ex, ex.Message);

                return string.Empty;
            }
        }

        private static SKColor[] Colours = new SKColor[]
        {
            SKColors.BlueViolet,
            SKColors.SeaGreen,
            SKColors.Brown,
            SKColors.Black,
            SKColors.Crimson
        };

        /// <summary>
        /// Shared by all instances and advanced before use, so with a starting value of 0 the first
        /// generated avatar gets SeaGreen (index 1).
        /// </summary>
        private static int idx = 0;

        private ImageSource _source;
        private readonly bool _forceInitials;

        public ImageSource Source
        {
            get
            {
                if (_source == null)
                {
                    if (Data != null && !_forceInitials)
                        _source = ImageSource.FromStream(() => new MemoryStream(Data));
                    else
                    {
                        using var bmp = new SKBitmap(WIDTH, HEIGHT, false);

                        using (var canvas = new SKCanvas(bmp))
                        {
                            using var font = new SKPaint { TextSize = 48, Style = SKPaintStyle.StrokeAndFill, Color = SKColors.White };

                            idx = (idx + 1) % Colours.Length;

                            canvas.Clear(Colours[idx]);

                            var initials = GetInitials();
                            if (!string.IsNullOrEmpty(initials))
                            {
                                var bounds = new SKRect();

                                font.MeasureText(initials, ref bounds);

                                // The x value centres the text using the right edge of its
                                // measured bounds, and the y value is the baseline; for example,
                                // bounds 34 high give 96 - 34 + 5 = 67.
                                canvas.DrawText(initials, new SKPoint((WIDTH - bounds.Right) / 2, HEIGHT - bounds.Height + 5), font);
                            }
                        }

                        using (var image = SKImage.FromBitmap(bmp))
                        using (var encoded = image.Encode())
                        {
                            // Data is replaced with the encoded bitmap so that the stream factory
                            // below serves the generated image.
                            Data = encoded.ToArray();
                        }

                        _source = ImageSource.FromStream(() => new MemoryStream(Data));
                    }
                }

                return _source;
            }
            // Assigning null makes the next read build the source again.
            set => _source = value;
        }
    }
}
