/*
 * Turns ArcGIS symbols and style gallery items into System.Drawing bitmaps for previews in
 * WinForms controls, and sorts feature layers into point, line or polygon kinds. For a symbol,
 * CreateSymShape picks a sample geometry that suits the symbol kind inside an envelope anchored at
 * the origin from GetEnvelop. Draw_Symbol then renders that geometry through a device context onto
 * a white bitmap of the same size. The DrawSym overloads size the preview to three quarters of the
 * target control. Style gallery items skip the geometry step and let the gallery class paint its
 * own preview into the bitmap's device context.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
namespace SolteFen.Underground.PrireNo
{
   public partial class Utils
    {
       /// <summary>
       /// 通过指定的Red，Green和Blue值创建返回一个IRgbColor的对象
       /// </summary>
       /// <param name="red">Red</param>
       /// <param name="green">Green</param>
       /// <param name="blue">Blue</param>
       /// <returns>IRgbColor的对象</returns>
       public static IRgbColor GetRGBColor(int red, int green, int blue)
       {
           IRgbColor rgbColor = new RgbColorClass();
           rgbColor.Red = red;
           rgbColor.Green = green;
           rgbColor.Blue = blue;
           return rgbColor;
       }
       /// <summary>
       /// 根据符号创建并返回一个16位的位图 （支持⑴.MarkerSymbol⑵.LineSymbol⑶.FillSymbol⑷.TextSymbol四种的一种或它们集合类型）
       /// </summary>
       /// <param name="pSym">ISymbol</param>
       /// <param name="lWidth">宽度</param>
       /// <param name="lHeight">高度</param>
       /// <returns>16位图片实例</returns>
       public static Bitmap GetSymBitmap(ISymbol pSym, long lWidth, long lHeight)
       {

           // The shape and the envelope come from the same width and height, so the sample
           // geometry lies inside the drawn area; for example, 32 by 16 gives a marker point at
           // (16, 8).
           IGeometry pGeometry=CreateSymShape(pSym, lWidth, lHeight);//根据symbol创建一个临时的IGeometry实例

            IEnvelope pEnvelope = GetEnvelop(lWidth, lHeight);//根据宽度高度创建IEnvelope边界实例
            // GetEnvelop creates an EnvelopeClass, so the cast to the Envelope type that
            // Draw_Symbol expects holds.
            Bitmap bmp = Draw_Symbol(pSym, pGeometry, (Envelope)pEnvelope);//绘制BITMAP
           return bmp;
       }
      

       /// <summary>
       /// 将当前的symbol写到指定的PictureBox中.
       /// </summary>
       /// <param name="pSym">ISymbol</param>
       /// <param name="picSym">图片控件</param>
       public static void DrawSym(ISymbol pSym, PictureBox picSym)
       {
           // The product is computed before the division, so a 50 pixel wide box gives 150 / 4 =
           // 37 after integer truncation, and a 100 by 40 box gives a 75 by 30 bitmap.
           IGeometry pGeometry = CreateSymShape(pSym,picSym.Width*3L / 4L,picSym.Height*3L/4L);//根据symbol创建一个临时的IGeometry实例

           IEnvelope pEnvelope = GetEnvelop(picSym.Width * 3L / 4L, picSym.Height * 3L / 4L);//根据宽度高度创建IEnvelope边界实例
           Bitmap bmp = Draw_Symbol(pSym, pGeometry, (Envelope)pEnvelope);//绘制BITMAP
           picSym.Image = bmp;
       }
       /// <summary>
       /// 将当前的symbol写到指定的Button中.
       /// </summary>
       /// <param name="pSym">ISymbol</param>
       /// <param name="btnSym">按钮控件</param>
       public static void DrawSym(ISymbol pSym, Button btnSym)
       {
           // Uses the same three-quarter sizing as the PictureBox overload, so both controls show
           // a preview smaller than themselves.
           IGeometry pGeometry = CreateSymShape(pSym, btnSym.Width * 3L / 4L, btnSym.Height * 3L / 4L);//根据symbol创建一个临时的IGeometry实例

           IEnvelope pEnvelope = GetEnvelop(btnSym.Width * 3L / 4L, btnSym.Height * 3L / 4L);//根据宽度高度创建IEnvelope边界实例
           Bitmap bmp = Draw_Symbol(pSym, pGeometry, (Envelope)pEnvelope);//绘制BITMAP
           btnSym.Image = bmp;
       }

       /// <summary>
       /// 在白色背景的位图上用符号绘制几何，位图大小与边界相同
       /// </summary>
       /// <param name="pSym">ISymbol</param>
       /// <param name="pGeometry">几何实例</param>
       /// <param name="pEnvelope">边界实例</param>
       /// <returns>绘制后的位图</returns>
       public static Bitmap Draw_Symbol(ISymbol pSym, IGeometry pGeometry, Envelope pEnvelope)
       {
           // Envelope sizes are truncated to int; a zero width or height makes the Bitmap
           // constructor throw an ArgumentException.
           Bitmap bmp = new Bitmap((int)pEnvelope.Width, (int)pEnvelope.Height);
           Graphics m_Graphics = Graphics.FromImage(bmp);
           // White is the image list's transparent colour.
           m_Graphics.Clear(Color.White);
           // Left and top stay at their default of 0, so the device frame covers the whole bitmap
           // and, with the visible bounds equal to the envelope, one envelope unit maps to one
           // pixel.
           tagRECT mRECT = new tagRECT();
           mRECT.right = bmp.Width;
           mRECT.bottom = bmp.Height;
           IDisplayTransformation pTransformation = new DisplayTransformationClass();
           pTransformation.VisibleBounds = pEnvelope;
           pTransformation.DeviceFrame = mRECT;
           // The order matters: the HDC is taken before SetupDC, the symbol draws and is reset
           // with ResetDC, and only then is the HDC released, because the symbol draws directly
           // into that handle while it is held.
           System.IntPtr m_Hdc = m_Graphics.GetHdc();
           pSym.SetupDC(m_Hdc.ToInt32(), pTransformation);
           pSym.Draw(pGeometry);
           pSym.ResetDC();
           m_Graphics.ReleaseHdc(m_Hdc);
           m_Graphics.Dispose();
           return bmp;
       }


        /// <summary>
        /// 根据symbol创建一个临时的IGeometry实例
        /// </summary>
        /// <param name="pSymbol">符号样式</param>
        /// <param name="lWidth">宽度</param>
        /// <param name="lHeight">高度</param>
        /// <returns>临时几何实例，出错时为null</returns>
       public static IGeometry CreateSymShape(ISymbol pSymbol, long lWidth, long lHeight)
       {
           // Any exception while building the shape makes this overload return null instead of
           // throwing.
           try
           {
               IEnvelope env = GetEnvelop( lWidth,  lHeight);//根据宽度高度创建IEnvelope边界实例
               // Marker and text symbols are drawn at the envelope centre, e.g. (20, 10) for a 40
               // by 20 envelope.
               if (pSymbol is IMarkerSymbol || pSymbol is ITextSymbol)
               {
                   var pArea= (IArea)env;
                   return pArea.Centroid;
               }
               else if (pSymbol is ILineSymbol)
               {
                   // Builds a horizontal line through the vertical middle: for 40 by 20 it runs
                   // from (0, 10) to (40, 10).
                   IPolyline line = new PolylineClass();

                   IPoint point = env.LowerLeft;
                   point.Y += env.Height / 2;
                   line.FromPoint = point;
                   point = env.UpperRight;
                   point.Y -= env.Height / 2;
                   line.ToPoint = point;

                   return line;
               }

               // Fill symbols and any other kinds get the whole envelope as a rectangle to paint.
               return env;
           }
           catch (Exception)
           {
               return null;
           }
       }

       /// <summary>
       /// 根据宽度高度创建IEnvelope边界实例
       /// </summary>
       /// <param name="lWidth">宽度</param>
       /// <param name="lHeight">高度</param>
       /// <returns>边界实例</returns>
       public static IEnvelope GetEnvelop(long lWidth, long lHeight)
       {
           // PutCoords takes xmin, ymin, xmax, ymax, so the envelope spans from the origin to
           // (lWidth, lHeight).
           IEnvelope env = new EnvelopeClass();
           env.PutCoords(0, 0, lWidth, lHeight);
           return env;
       }

       /// <summary>
       /// 将符号样式转换成指定高的Bmp图像
       /// </summary>
       /// <param name="iHeight">位图高度 宽度为符号视图宽度</param>
       /// <param name="mStyleGalleryClass">样式图库</param>
       /// <param name="mStyleGalleryItem">样式图库项</param>
       /// <returns>转换后的位图</returns>
       public static Bitmap StyleGalleryItemToBmp(int iHeight, IStyleGalleryClass mStyleGalleryClass, IStyleGalleryItem mStyleGalleryItem)
       {
           // Width follows the gallery class's preview ratio: a ratio of 1.5 and a height of 20
           // give a width of 30.
           int iWidth = (int)System.Math.Round(mStyleGalleryClass.PreviewRatio * iHeight);//根据当前样式的高度宽度比来得到宽度
           return StyleGalleryItemToBmp(iWidth, iHeight, mStyleGalleryClass, mStyleGalleryItem);//图片转换方法
       }
       /// <summary>
       /// 将符号样式转换成指定宽高的位图
       /// </summary>
       /// <param name="iWidth">宽度</param>
       /// <param name="iHeight">高度</param>
       /// <param name="mStyleGalleryClass">样式图库</param>
       /// <param name="mStyleGalleryItem">样式图库项</param>
       /// <returns>转换后的位图</returns>
       public static Bitmap StyleGalleryItemToBmp(int iWidth, int iHeight, IStyleGalleryClass mStyleGalleryClass, IStyleGalleryItem mStyleGalleryItem)
       {
           // Unlike Draw_Symbol, the bitmap is not cleared first, so areas the preview leaves
           // unpainted keep the new bitmap's transparent pixels.
           System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(iWidth, iHeight);
           System.Drawing.Graphics m_Graphics = System.Drawing.Graphics.FromImage(bmp);
           tagRECT mRECT = new tagRECT();
           mRECT.right = bmp.Width;
           mRECT.bottom = bmp.Height;
           System.IntPtr m_Hdc = m_Graphics.GetHdc();
           // The gallery class paints the item's preview into the rectangle covering the whole
           // bitmap, passed by reference as the call requires.
           mStyleGalleryClass.Preview(mStyleGalleryItem.Item, m_Hdc.ToInt32(), ref mRECT);
           m_Graphics.ReleaseHdc(m_Hdc);
           m_Graphics.Dispose();
           return bmp;
       }
       /// <summary>
       /// 获取图层的显示类型（点，线，面）
       /// </summary>
       /// <param name="layer">选中的图层</param>
       /// <returns>1表示点  2表示线 3表示面 -1表示其它类型</returns>
       public static int GetLayerShapeType(IFeatureLayer layer)
       {
           // Point and multipoint layers both map to 1, polyline and line to 2, polygon to 3, and
           // any other geometry type such as multipatch to -1.
           if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryMultipoint || (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint))
           {
               return 1;
           }
           else if ((layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline) || (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryLine))
           {
               return 2;
           }
           else if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
           {
               return 3;
           }
           else
           {
               return -1;
           }
       }
       /// <summary>
       /// 根据symbol创建一个临时的IGeometry实例
       /// </summary>
       /// <param name="pSymbol">符号样式</param>
       /// <param name="pEnvelope">边界实例</param>
       /// <returns>临时几何实例</returns>
       public static IGeometry CreateSymShape(ISymbol pSymbol, IEnvelope pEnvelope)
       {
           // In this overload only markers go to the centroid; text symbols are grouped with line
           // symbols, unlike the size-based overload that centres text.
           IMarkerSymbol pMarkerSym = pSymbol as IMarkerSymbol;
           if (pMarkerSym != null)
           {
               var pArea= pEnvelope as IArea;
               return pArea.Centroid ;
           }
           ILineSymbol pLineSymbol = pSymbol as ILineSymbol;
           ITextSymbol pTextSym = pSymbol as ITextSymbol;
           if (pLineSymbol != null || pTextSym != null)
           {
               // The line runs diagonally from the lower-left corner to the upper-right corner of
               // the given envelope.
               IPolyline line = new PolylineClass();
               line.FromPoint = pEnvelope.LowerLeft;
               line.ToPoint = pEnvelope.UpperRight;
               return line;
           }
           // There is no try block here, so errors from the casts or geometry calls reach the
           // caller instead of producing null.
           return pEnvelope;
       }
    }
}
