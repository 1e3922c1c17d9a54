/*
 * Holds a barcode's appearance, data and size settings behind write-only properties and routes its
 * output. The three Draw overloads all end in predicate.Draw at a given position. Save writes
 * this.Image to a file or to a stream through graphics.DrawImageToStream. Initialize calls the
 * virtual Render, which does nothing here, so each subclass decides whether construction draws
 * anything.
 */
using System.IO;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    public abstract partial class Barcode
    {
        public Font Font 
        {
            set
            {
                font = value;
                // The field is stored first, so MeasureTextHeight runs with the new font already
                // in place.
                MeasureTextHeight();
            }
        }
        
        public Color BackColor 
        {
            set
            {
                backColor = value;
            }
        }
        
        public Color BarColor 
        {
            set
            {
                barColor = value;
            }
        }
        
        public Color TextColor 
        {
            set
            {
                textColor = value;
            }
        }
        
        public string SerialNumber 
        {
            set
            {
                serialNumber = value;
            }
        }
        
        public string Data 
        {
            set
            {
                // An invalid value throws BarcodeException and leaves the previous data as it was;
                // null goes to ValueIsValid like any other value.
                if (!ValueIsValid(value))
                    throw new BarcodeException("Parameter is not valid.");
                data = value;
            }
        }
        
        public float LeftQuietZone 
        {
            set
            {
                leftQuietZone = value;
            }
        }
        
        public float RightQuietZone 
        {
            set
            {
                rightQuietZone = value;
            }
        }
        
        public float TopQuietZone 
        {
            set
            {
                topQuietZone = value;
            }
        }
        
        public float BottomQuietZone 
        {
            set
            {
                bottomQuietZone = value;
            }
        }
        
        public XYDimensionUnit DimensionUnit 
        {
            set
            {
                dimensionUnit = value;
            }
        }
        
        public float XDimension 
        {
            set
            {
                xDimension = value;
            }
        }
        
        public virtual float YDimension 
        {
            set
            {
                yDimension = value;
            }
        }
        /// <summary>
        /// Subclasses override this, and several replace it with an empty body, so constructing
        /// them with data never reaches Render.
        /// </summary>
        protected virtual void Initialize()
        {
            Render();
        }
        
        protected internal virtual void Render()
        { }

        public void Draw(Graphics graphics)
        {
            Draw(graphics, this.left, this.top);
        }

        public void Draw(Graphics graphics, int left, int top)
        {
            Draw(graphics, (float)left, (float)top);
        }

        public void Draw(Graphics graphics, float left, float top)
        {
            predicate.Draw(graphics, left, top);
        }

        public void Save(string fileName, BarcodeImageFormat format, float dpi)
        {
            // FileMode.Create replaces an existing file, and the using block closes the stream
            // even when the stream overload throws.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
            {
                this.Save(fileStream, format, dpi);
            }
        }

        public void Save(Stream outStream, BarcodeImageFormat format, float dpi)
        {
            // ImageUtil.GetImageFormat maps the BarcodeImageFormat value before it reaches
            // DrawImageToStream, which also gets the dpi unchanged.
            graphics.DrawImageToStream(this.Image, outStream, ImageUtil.GetImageFormat(format), dpi);
        }
    }
}
