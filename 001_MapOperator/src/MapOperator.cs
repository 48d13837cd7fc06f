/*
 * Zooms an ArcGIS map control in or out from a rectangle the user drags, then flashes a hollow
 * outline to show the change. SetMapCtrl must be called before ZoomIn or ZoomOut, since both use
 * the stored control without a null check. SetMapX and SetMapY supply the centre used when the
 * drag gives no usable rectangle; until set, that centre is 0,0. The two private helpers write
 * Error and Information entries to the Windows event log under the source "COM+ MapService".
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MapOperator
{
    public class MapOperator
    {
        #region 成员变量
        private IMapControl3 m_MapCtrl = null;
        /// <summary>
        /// Centre for click zooms: ZoomIn reads these through GetMapX and GetMapY, and ZoomOut
        /// reads the fields directly.
        /// </summary>
        private double m_MapX;
        private double m_MapY;
        #endregion

        #region 其它成员函数
        private void ErrorHandler(string ErrorDescription)
        {
            System.Diagnostics.EventLog.WriteEntry("COM+ MapService", ErrorDescription,
                System.Diagnostics.EventLogEntryType.Error);
        }

        private void ConsoleWrite(string strInput)
        {
            System.Diagnostics.EventLog.WriteEntry("COM+ MapService", strInput,
                System.Diagnostics.EventLogEntryType.Information);
        }

        /// <summary>
        /// 设置缩放时地图中心点X坐标
        /// </summary>
        /// <param name="variable">中心点X坐标</param>
        public void SetMapX(double variable)
        {
            m_MapX = variable;
        }

        /// <summary>
        /// 读取缩放时地图中心点X坐标
        /// </summary>
        /// <returns>缩放时地图中心点X坐标</returns>
        public double GetMapX()
        {
            return m_MapX;
        }

        /// <summary>
        /// 设置缩放时地图中心点Y坐标
        /// </summary>
        /// <param name="variable">中心点Y坐标</param>
        public void SetMapY(double variable)
        {
            m_MapY = variable;
        }

        /// <summary>
        /// 读取缩放时地图中心点Y坐标
        /// </summary>
        /// <returns>缩放时地图中心点Y坐标</returns>
        public double GetMapY()
        {
            return m_MapY;
        }

        /// <summary>
        /// 设置地图控件
        /// </summary>
        /// <param name="variable">地图控件</param>
        public void SetMapCtrl(IMapControl2 variable)
        {
            // The explicit cast fails if the supplied object does not also implement IMapControl3.
            m_MapCtrl = (IMapControl3)variable;
        }

        /// <summary>
        /// 读取地图控件
        /// </summary>
        /// <returns>地图控件</returns>
        public IMapControl2 GetMapCtrl()
        {
            return m_MapCtrl;
        }
        #endregion

        #region 地图操作
        /// <summary>
        /// 放大地图
        /// </summary>
        public void ZoomIn()
        {
            //拉框缩放
            IEnvelope pEnvelope = null;
            double dblXMax = 0;
            double dblXMin = 0;
            //闪烁范围矩形提示
            ISimpleFillSymbol pSimpleFillSymbol = null;
            // A new RgbColorClass with default values colours the 1-wide outline; the hollow style
            // means the flash draws only the border.
            IColor pColor = new RgbColorClass();
            ILineSymbol pOutline = new SimpleLineSymbolClass();
            pOutline.Color = pColor;
            pOutline.Width = 1;
            pSimpleFillSymbol = new SimpleFillSymbolClass();
            pSimpleFillSymbol.Outline = pOutline;
            pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSHollow;
            pEnvelope = m_MapCtrl.TrackRectangle();
            if (pEnvelope != null)
            {
                if (pEnvelope.IsEmpty == false)
                {
                    dblXMax = pEnvelope.XMax;
                    dblXMin = pEnvelope.XMin;
                }
                else
                {
                    // An empty rectangle has no usable bounds, so both X values stay 0 and force
                    // the click-zoom branch below.
                    dblXMax = dblXMin;
                }

                // Only X is compared, so a click or zero-width drag halves the current extent's
                // width and height and centres it on the stored point.
                if (dblXMax == dblXMin)
                {
                    pEnvelope = m_MapCtrl.Extent;
                    pEnvelope.Expand(0.5, 0.5, true);//缩小范围

                    IPoint pPoint = new PointClass();
                    pPoint.PutCoords(GetMapX(), GetMapY());
                    pEnvelope.CenterAt(pPoint);
                }

                m_MapCtrl.Extent = pEnvelope;

                IEnvelope pEnvelope1 = m_MapCtrl.Extent;
                // Halving the envelope and then growing it 2% on each of 35 flashes (1.02^35 ≈
                // 2.0) animates a box from half size back to about the new extent.
                pEnvelope.Expand(0.5, 0.5, true);//缩小范围

                for (int i = 1; i <= 35; i++)
                {
                    pEnvelope.Expand(1.02, 1.02, true);
                    m_MapCtrl.FlashShape(pEnvelope as IGeometry, 1, 8, pSimpleFillSymbol);
                }
            }
        }

        /// <summary>
        /// 缩小地图
        /// </summary>
        public void ZoomOut()
        {
            //拉框缩放
            IEnvelope pEnvelope = m_MapCtrl.TrackRectangle();

            // TrackRectangle can return null, which skips the extent change, but the flash after
            // this block still runs.
            if (pEnvelope != null)
            {
                if (pEnvelope.IsEmpty == true)
                {
                    pEnvelope = m_MapCtrl.Extent;
                    pEnvelope.Expand(1.2, 1.2, true);//放大范围

                    IPoint pPoint = new PointClass();
                    pPoint.X = m_MapX;
                    pPoint.Y = m_MapY;
                    pEnvelope.CenterAt(pPoint);

                }
                else
                {
                    double dblTempWidth = pEnvelope.Width;
                    double dblTempHeight = pEnvelope.Height;
                    double dblTempXMin = pEnvelope.XMin;
                    double dblTempYMin = pEnvelope.YMin;
                    // A rectangle with zero width or height cannot be used as a divisor, so that
                    // case falls back to the click-zoom branch.
                    if (dblTempWidth != 0 && dblTempHeight != 0)
                    {
                        IEnvelope pEnvelope1 = m_MapCtrl.Extent;
                        double dblCurrentWidth = pEnvelope1.Width;
                        double dblCurrentHeight = pEnvelope1.Height;
                        double dblCurrentXMin = pEnvelope1.XMin;
                        double dblCurrentYMin = pEnvelope1.YMin;
                        // The current view is squeezed into the dragged box. Example: extent X
                        // 0..100 and box X 25..75 give a ratio of 2, width 200 and XMin 0 − 25·2 =
                        // −50. The old 0..100 then sits at 25%..75% of −50..150, where the box was
                        // drawn.
                        double dblEnvWidth = dblCurrentWidth * (dblCurrentWidth / dblTempWidth);
                        double dblEnvHeight = dblCurrentHeight * (dblCurrentHeight / dblTempHeight);
                        double dblEnvXmin = dblCurrentXMin - (dblTempXMin - dblCurrentXMin) * (dblCurrentWidth / dblTempWidth);
                        double dblEnvYmin = dblCurrentYMin - (dblTempYMin - dblCurrentYMin) * (dblCurrentHeight / dblTempHeight);
                        pEnvelope.PutCoords(dblEnvXmin, dblEnvYmin, (dblEnvXmin + dblEnvWidth),
                            (dblEnvYmin + dblEnvHeight));
                    }
                    else
                    {
                        // Same fallback as an empty drag: enlarge the current extent by 1.2 and
                        // centre it on m_MapX, m_MapY.
                        pEnvelope = m_MapCtrl.Extent;
                        pEnvelope.Expand(1.2, 1.2, true);//放大范围

                        IPoint pPoint = new PointClass();
                        pPoint.X = m_MapX;
                        pPoint.Y = m_MapY;
                        pEnvelope.CenterAt(pPoint);
                    }
                }
                m_MapCtrl.Extent = pEnvelope;
            }

            //闪烁提示范围
            IColor pColor = new RgbColorClass();
            ILineSymbol pOutline = new SimpleLineSymbolClass();
            pOutline.Color = pColor;
            pOutline.Width = 1;
            ISimpleFillSymbol pSimpleFillSymbol = new SimpleFillSymbolClass();
            pSimpleFillSymbol.Outline = pOutline;
            pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSHollow;
            pEnvelope = m_MapCtrl.Extent;

            // The loop runs 36 times (0 to 35), shrinking by 2% each time (0.98^36 ≈ 0.48), so the
            // box contracts to about half of the new extent.
            for (int i = 0; i <= 35; i++)
            {
                pEnvelope.Expand(0.98, 0.98, true);
                m_MapCtrl.FlashShape(pEnvelope as IGeometry, 1, 8, pSimpleFillSymbol);
            }
        }
        #endregion
    }
}
