/*
 * Moves cell values between ArcGIS one-band rasters and .NET arrays, and styles raster layers.
 * Layers are found by name in an IMap, and ReadPixelBlock pulls a whole band into one array.
 * SetGridValuesForRasterDataset writes such an array back the same way, so an array from
 * NewRasterDataset or GetRasterLayerArray can be edited and then stored.
 * UsingRasterClassifyRendered and ecolor build a class renderer from breaks and RGB colours.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace MapPlatform
{
    /// <summary>
    /// Reads and writes the cell arrays of one-band rasters, creates raster datasets and renders
    /// raster layers by class. Arrays are [column, row].
    /// </summary>
    public class RasterOperate
    {
        /// <summary>
        /// 按名称查找栅格图层；找不到时返回null
        /// </summary>
        private IRaster2 GetRaster(IMap pMap, string strLayerName)
        {
            // Only the map's top-level layers are visited, so a layer inside a group layer is not
            // found. The first layer that has the name and is a raster layer wins, and a
            // same-named vector layer ahead of it is passed over.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                if (pMap.get_Layer(i).Name == strLayerName && pMap.get_Layer(i) is IRasterLayer)
                {
                    return (IRaster2)((IRasterLayer)pMap.get_Layer(i)).Raster;
                }
            }
            return null;
        }

        /// <summary>
        /// 读取栅格图层第一波段的全部像元值；no such layer gives null
        /// </summary>
        public Array GetRasterLayerArray(IMap pMap, string strLayerName, string strStartupPath, out IRasterProps pRasterProps)
        {
            IRaster2 pRaster = GetRaster(pMap, strLayerName);
            // Casting a null raster yields null, so pRasterProps is also null when no layer
            // matches; callers must check either result.
            pRasterProps = (IRasterProps)pRaster;
            return pRaster == null ? null : ReadPixelBlock(pRaster);
        }

        public IRasterProps GetRasterProps(IMap pMap, string strLayerName, string strStartupPath)
        {
            return (IRasterProps)GetRaster(pMap, strLayerName);
        }

        public ISpatialReference GetRasterSpatialReference(IMap pMap, string strLayerName, string strStartupPath)
        {
            // GetRasterProps passes null through for a missing layer, but this reads a property of
            // the result, so the layer must exist.
            return ((IRasterProps)GetRaster(pMap, strLayerName)).SpatialReference;
        }

        /// <summary>
        /// 新建单波段栅格数据集，并返回从中读出的像元数组（全部为NoData）
        /// </summary>
        public IRasterDataset NewRasterDataset(string strName, string strFolder, IPoint pLowerLeft, double dblCellSize,
            int iWidth, int iHeight, rstPixelType ePixelType, out Array arrValues)
        {
            IWorkspaceFactory pWorkspaceFactory = new RasterWorkspaceFactoryClass();
            IRasterWorkspace2 pRasterWorkspace = (IRasterWorkspace2)pWorkspaceFactory.OpenFromFile(strFolder, 0);
            // Creates an ASCII grid (format "ASC") with one band and square cells of dblCellSize.
            // Its lower-left corner is pLowerLeft and its coordinate system is unknown, so no
            // spatial reference is carried over.
            IRasterDataset pRasterDataset = pRasterWorkspace.CreateRasterDataset(strName, "ASC", pLowerLeft, iWidth, iHeight,
                dblCellSize, dblCellSize, 1, ePixelType, new UnknownCoordinateSystemClass(), true);
            // The array is read back from the new dataset, so it already has the dataset's size
            // and layout for editing and for passing to SetGridValuesForRasterDataset.
            arrValues = ReadPixelBlock((IRaster2)pRasterDataset.CreateDefaultRaster());
            return pRasterDataset;
        }

        /// <summary>
        /// 将像元数组写回栅格数据集
        /// </summary>
        public void SetGridValuesForRasterDataset(ref IRasterDataset pRasterDataset, ref Array arrValues)
        {
            IRaster2 pRaster = (IRaster2)pRasterDataset.CreateDefaultRaster();
            IPnt pBlockSize = new PntClass();
            // The block size comes from the array: width from dimension 0 and height from
            // dimension 1. A 300 by 200 array writes 300 columns by 200 rows of band 0, starting
            // at the top-left cell.
            pBlockSize.SetCoords(arrValues.GetLength(0), arrValues.GetLength(1));
            IPixelBlock pPixelBlock = pRaster.CreatePixelBlock(pBlockSize);
            pPixelBlock.set_SafeArray(0, arrValues);
            IPnt pTopLeft = new PntClass();
            pTopLeft.SetCoords(0, 0);
            ((IRasterEdit)pRaster).Write(pTopLeft, pPixelBlock);
        }

        /// <summary>
        /// 分级渲染：breaks from big to small, class 1 above fltBreak[0], class N at or below
        /// fltBreak[N-2]; pColor[i] is the colour of class i+1.
        /// </summary>
        public void UsingRasterClassifyRendered(IRasterLayer pRasterLayer, int iNumOfClass, float[] fltBreak, IColor[] pColor)
        {
            IRasterClassifyColorRampRenderer pClassifyRenderer = new RasterClassifyColorRampRendererClass();
            pClassifyRenderer.ClassCount = iNumOfClass;
            // N classes need N-1 breaks and N colours. With 3 classes and breaks {0.8, 0.5}, break
            // 0 is 0.8 and break 1 is 0.5, and symbols 0 to 2 take pColor[0] to pColor[2].
            for (int i = 0; i < iNumOfClass - 1; i++)
            {
                pClassifyRenderer.set_Break(i, fltBreak[i]);
            }
            for (int i = 0; i < iNumOfClass; i++)
            {
                IFillSymbol pFillSymbol = new SimpleFillSymbolClass();
                pFillSymbol.Color = pColor[i];
                pClassifyRenderer.set_Symbol(i, pFillSymbol);
            }
            pRasterLayer.Renderer = (IRasterRenderer)pClassifyRenderer;
        }

        /// <summary>
        /// Returns an IColor, so results can fill the colour array of UsingRasterClassifyRendered
        /// directly.
        /// </summary>
        public IColor ecolor(int red, int green, int blue)
        {
            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = red;
            pRgbColor.Green = green;
            pRgbColor.Blue = blue;
            return pRgbColor;
        }

        private Array ReadPixelBlock(IRaster2 pRaster)
        {
            IRasterProps pRasterProps = (IRasterProps)pRaster;
            IPnt pBlockSize = new PntClass();
            pBlockSize.SetCoords(pRasterProps.Width, pRasterProps.Height);
            // One block spanning the full width and height, read from pixel (0,0), loads the whole
            // raster into memory at once; only band 0 is returned.
            IPixelBlock pPixelBlock = pRaster.CreatePixelBlock(pBlockSize);
            IPnt pTopLeft = new PntClass();
            pTopLeft.SetCoords(0, 0);
            pRaster.Read(pTopLeft, pPixelBlock);
            return (Array)pPixelBlock.get_SafeArray(0);
        }
    }
}
