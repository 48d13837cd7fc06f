/*
 * Computes analytic hierarchy process weights for a square pairwise-comparison matrix read from
 * the table named "ds" of a DataSet. In that table the first column holds factor names and the
 * remaining columns hold the comparison values, in the same factor order as the rows. The two
 * AhpCalculation methods copy the values into a TGrid, call SumMethod_FromMatlab, and hand back
 * the normalised weights, the largest eigenvalue, CI and CR; the second first overwrites one cell
 * and its mirror cell in its own copy. SumMethod1, SumMethod2 and SumMethod3 derive the same
 * TProperty by other approximations, all reading valueRI and eps, and a CR of 0.1 or more marks
 * the matrix as not accepted.
 */
using System;

namespace MapPlatform
{
    #region ==============类 AhpCalculate 功能：AHP法计算各个评价指标的权重==============
    public class AhpCalculate
    {
      
        #region 变量
        // 最大格网数
        public int MAXSIZE = 20;                   //1-9标度AHP法表示的数据矩阵行列数的最大值

        public int TOTALGRIDNUM = 30;             //一个底图总格网数的大致统计

        /// <summary>
        /// Stops the power iteration in SumMethod_FromMatlab once two successive eigenvalue
        /// estimates differ by no more than this, and is also reported as CR whenever CI or RI is
        /// zero.
        /// </summary>
        public double eps = 0.0001;        //限定权值计算精度

        /// <summary>
        /// Random consistency index by matrix order, read as valueRI[n - 1], so orders 1 to 15 are
        /// covered; orders 1 and 2 have RI 0.
        /// </summary>
        public double[] valueRI = new double[15] { 0.0, 0.0, 0.52, 0.89, 1.12, 1.26, 1.36, 1.41, 1.46, 1.49, 1.52, 1.54, 1.56, 1.58, 1.59 };
        #endregion

        #region 结构
        //对一个底图的格网的统计信息
        public struct TGrid
        {
            /// <summary>
            /// The AhpCalculation methods set this to the number of matrix columns, and SumMethod2
            /// and SumMethod3 use it as the matrix order.
            /// </summary>
            public int m;                  //一个底图2个因子组成的总组对数，保证有些组对是类同的，把组对的数量定为10000
            /// <summary>
            /// Set to the number of matrix rows and copied unchanged into TProperty.n.
            /// </summary>
            public int n;                  //底图分层数
            public int[] tag;              //统计矩阵标记
            /// <summary>
            /// The pairwise-comparison matrix, in the same row and column order as the table.
            /// </summary>
            public double[,] GArray;       //统计矩阵
        }

        //计算属性
        public struct TProperty
        {
            //权值输出
            public double CR;             //一致性比率
            /// <summary>
            /// Computed as (max - n) / (n - 1), so a perfectly consistent matrix, whose largest
            /// eigenvalue equals n, gives 0.
            /// </summary>
            public double CI;             //一致性指标
            public double RI;             //随机一致性指标
            public double max;            //最大特征根

            /// <summary>
            /// Normalised weights, one per matrix row, summing to 1.
            /// </summary>
            public double[] W;             //权值

            /// <summary>
            /// Copied from TGrid.n rather than computed.
            /// </summary>
            public int n;                 //数据矩阵维数
        }
        #endregion

        #region 方法

        /// <summary>
        /// 跟数据库表交互计算权重
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="factName"></param>
        /// <param name="obj_W"></param>
        /// <param name="db_t"></param>
        /// <param name="db_CI"></param>
        /// <param name="db_CR"></param>
        public void AhpCalculation(System.Data.DataSet ds, out string[] factName, out object obj_W, out double db_t, out double db_CI, out double db_CR)
        {
            // Column 0 of each row is the factor name and columns 1 onward are the comparisons, so
            // the matrix is iRow by iColumn - 1.
            int iRow = ds.Tables["ds"].Rows.Count;
            int iColumn = ds.Tables["ds"].Columns.Count;

            double[,] Adata = new double[iRow, iColumn - 1];
            factName = new string[iRow];

            for (int i = 0; i < iRow; i++)
            {
                for (int j = 0; j < iColumn; j++)
                {
                    // Cells are stored through Array.SetValue, so the boxed table values must be
                    // numeric.
                    if (j == 0)
                        factName.SetValue(ds.Tables["ds"].Rows[i].ItemArray[j], i);
                    else
                        Adata.SetValue(ds.Tables["ds"].Rows[i].ItemArray[j], i, j - 1);
                }
            }

            TGrid WValues = new TGrid();
            WValues.m = iColumn - 1;
            WValues.n = iRow;
            WValues.GArray = new double[iRow, iColumn - 1];

            // Array.Copy walks both two-dimensional arrays in row-major order, so same-shaped
            // arrays are copied cell for cell.
            Array.Copy(Adata, WValues.GArray, Adata.Length);

            // The row count is passed as the order and the column count as the width; the matrix
            // is expected to be square.
            TProperty pp = SumMethod_FromMatlab(WValues, WValues.n, WValues.m);

            db_CR = pp.CR;
            // A CR of 0.1 or more only raises a message box; the outputs below are still filled in
            // and returned.
            if (db_CR >= 0.1)
            {
                System.Windows.Forms.MessageBox.Show("This matrix can't be accepted. CR = " + db_CR);
            }

            db_CI = pp.CI;

            // db_t receives the largest eigenvalue, and obj_W receives the weights as a boxed
            // double[].
            db_t = pp.max;
            obj_W = pp.W;
        }


        /// <summary>
        /// 获取评判矩阵中任意一个元素的值
        /// </summary>
        /// <param name="ds">评分数据集</param>
        /// <param name="strElementName_Row">横向因素名</param>
        /// <param name="strElementName_Column">纵向因素名</param>
        /// <returns></returns>
        public double GetAnElementInMatrix(System.Data.DataSet ds, string strElementName_Row ,
                                            string strElementName_Column)
        {
            int iRow = ds.Tables["ds"].Rows.Count;
            int iColumn = ds.Tables["ds"].Columns.Count;


            int newRow = -1;
            int newColumn = -1;

            //获取当前元素的行号
            for (int i = 0; i < iRow; i++)
            {
                // The row is found by matching the name in the first column.
                if (strElementName_Row == ds.Tables["ds"].Rows[i].ItemArray[0].ToString())
                {
                    newRow = i;
                    break;
                }
            }

            //获取当前元素的列号
            for (int j = 1; j < iColumn; j++)
            {
                // Column j of the table belongs to the factor named in row j - 1, since column 0
                // holds the names; for factors A, B, C in rows 0 to 2, B's values sit in column 2.
                if (strElementName_Column == ds.Tables["ds"].Rows[j-1].ItemArray[0].ToString())
                {
                    newColumn = j;
                    break;
                }
            }

            // newColumn is a table column index with the name column counted. The cast unboxes the
            // cell, so it must hold a double, and both names must match a row or the -1 index
            // fails.
            return (double)ds.Tables["ds"].Rows[newRow].ItemArray[newColumn];
        }

        //修改完一个因子评分后重新计算
        public bool AhpCalculation_AfterChangeAnElementInMatrix(System.Data.DataSet ds,string strElementName_Row,
                                                                string strElementName_Column,
                                                                double dblNewElementValue,
                                                                double dblNewElementValue2,
                           out string[] factName, out object obj_W, out double db_t, out double db_CI, out double db_CR)
        {
            try
            {
                int iRow = ds.Tables["ds"].Rows.Count;
                int iColumn = ds.Tables["ds"].Columns.Count;

                double[,] Adata = new double[iRow, iColumn - 1];
                factName = new string[iRow];

                for (int i = 0; i < iRow; i++)
                {
                    for (int j = 0; j < iColumn; j++)
                    {
                        if (j == 0)
                            factName.SetValue(ds.Tables["ds"].Rows[i].ItemArray[j], i);
                        else
                            Adata.SetValue(ds.Tables["ds"].Rows[i].ItemArray[j], i, j - 1);
                    }
                }

                int newRow = -1;
                int newColumn = -1;

                //获取当前修改的元素的行号
                for (int i = 0; i < iRow; i++)
                {
                    if (strElementName_Row == ds.Tables["ds"].Rows[i].ItemArray[0].ToString())
                    {
                        newRow = i;
                        break;
                    }
                }
               
                //获取当前修改的元素的列号
                for (int j = 1; j < iColumn; j++)
                {
                    if (strElementName_Column == ds.Tables["ds"].Rows[j-1].ItemArray[0].ToString())
                    {
                        // Adata has no name column, so the index here is j - 1, unlike
                        // GetAnElementInMatrix, which uses table column j.
                        newColumn = j-1;
                        break;
                    }
                }
                
                // The changed cell and its mirror are both written, so the caller supplies the
                // reciprocal as dblNewElementValue2; setting A over B to 3 goes with B over A as
                // 1/3. Only this local copy changes, not the DataSet.
                Adata.SetValue(dblNewElementValue, newRow, newColumn);
                Adata.SetValue(dblNewElementValue2, newColumn, newRow);

                TGrid WValues = new TGrid();
                WValues.m = iColumn - 1;
                WValues.n = iRow;
                WValues.GArray = new double[iRow, iColumn - 1];

                Array.Copy(Adata, WValues.GArray, Adata.Length);

                TProperty pp = SumMethod_FromMatlab(WValues, WValues.n, WValues.m);
                
                db_CR = pp.CR;
                db_CI = pp.CI;
                db_t = pp.max;
                obj_W = pp.W;


                // Returns false when CR is 0.1 or more, after every output has been set, so the
                // outputs are available either way.
                if (db_CR >= 0.1)
                {
                    return false;

                }

                return true;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message.
                throw new Exception(e.Message);
            }
        }



        //从matlab平台上
        public TProperty SumMethod_FromMatlab(TGrid tempG, int iRow, int iColumn)
        {
            // Power iteration: column k of Weight holds the k-th estimate of the principal
            // eigenvector, column k of M holds the matrix times the previous estimate, and
            // lambda[0, k] holds the k-th eigenvalue estimate, with one of the 100 columns used
            // per iteration.
            double[,] M = new double[iRow, 100];
            double[,] Weight = new double[iRow, 100];

            int i, j;
            for (i = 0; i < iRow; i++)
            {
                for (j = 0; j < 100; j++)
                {
                    // Column 0 of Weight, all ones, is the starting vector.
                    M[i, j] = 1;
                    Weight[i, j] = 1;
                }
            }

            double[,] lambda = new double[1, 100];
            for (j = 0; j < 100; j++)
            {
                lambda[0, j] = 0;
            }

            // The starting eigenvalue estimate is 1, so the first convergence test compares the
            // first real estimate against 1.
            lambda[0, 0] = 1;


            double iter = 0;
            double mmax = 0;

            //算出每一个评判因子的权值 即求出权矩阵 Weight  
            for (i = 0; i < iRow; i++)
            {
                for (j = 0; j < iColumn; j++)
                {
                    iter += (double)tempG.GArray[i, j] * Weight[j, 0];
                }

                M[i, 1] = iter;
                iter = 0;
            }


            iter = 0;

            double mm = 0;
            //将M的第一列赋给矩阵 lambda
            for (i = 0; i < iRow; i++)
            {
                if (M[i, 1] > mm)
                    mm = M[i, 1];

            }

            // The largest component of the product becomes the eigenvalue estimate, and dividing
            // by it scales the vector so its largest entry is 1.
            lambda[0, 1] = mm;
            mm = 0;

            for (i = 0; i < iRow; i++)
            {
                Weight[i, 1] = M[i, 1] / lambda[0, 1];
            }


            int k = 1;
            double C = Math.Abs(lambda[0, 1] - lambda[0, 0]);
            // For [[1, 3], [1/3, 1]] the ones vector gives (4, 4/3), so lambda is 4 and the vector
            // (1, 1/3). The next pass gives (2, 2/3) with lambda 2; the pass after repeats 2, the
            // difference is 0 and the loop ends with k = 3.
            while (C > this.eps)
            {
                k = k + 1;
                for (i = 0; i < iRow; i++)
                {
                    for (j = 0; j < iColumn; j++)
                    {
                        iter += tempG.GArray[i, j] * Weight[j, k - 1];
                    }

                    M[i, k] = iter;
                    iter = 0;
                }

                for (i = 0; i < iRow; i++)
                {
                    if (M[i, k] > mm)
                        mm = M[i, k];

                }

                lambda[0, k] = mm;
                mm = 0;

                for (i = 0; i < iRow; i++)
                {
                    Weight[i, k] = M[i, k] / lambda[0, k];
                }

                C = Math.Abs(lambda[0, k] - lambda[0, k - 1]);
            }


            double oneIter = 0;

            // The final estimate is rescaled to sum to 1; in the example (1, 1/3) sums to 4/3,
            // giving weights 0.75 and 0.25.
            for (i = 0; i < iRow; i++)   
            {
                oneIter += Weight[i, k];
            }

            TProperty Result = new TProperty();
            
            Result.W = new double[iRow];
            for (i = 0; i < iRow; i++)
            {
                Result.W[i] = Weight[i, k] / oneIter;
            }

            Result.max = lambda[0, k];

            // In the example lambda is 2 and n is 2, so CI is 0.
            Result.CI = (Result.max - iRow * 1.0) / (iRow - 1) * 1.0;

            Result.RI = valueRI[iRow - 1];


            // When CI is exactly zero, or RI is (orders 1 and 2, which are always consistent), CR
            // is reported as eps instead of 0.
            if (Result.RI != 0.0 && Result.CI / Result.RI != 0.0)
            {
                Result.CR = Result.CI / Result.RI;
            }
            else
            {
                Result.CR = eps;
            }

            Result.n = tempG.n;

            return Result;
        }

        //AHP法计算各个评价指标的权重的  -------从平台
        public TProperty SumMethod1(TGrid tempG, int iRow, int iColumn)
        {
            // Geometric-mean method: each weight is the n-th root of the product of its row, taken
            // as exp(log(product) / n), and the roots are then normalised to sum to 1. For [[1,
            // 3], [1/3, 1]] the products are 3 and 1/3, the roots 1.732 and 0.577, and the weights
            // 0.75 and 0.25.
            int i, j;
            double[,] T = new double[iRow, iColumn];
            double ua, ub;

            double[] SumRow = new double[iRow];
            double[] a = new double[iColumn];

            TProperty Result = new TProperty();
            Result.W = new double[iRow];


            for (i = 0; i < iRow; i++)
            {
                Result.W[i] = 1;
            }

            for (j = 0; j < iRow; j++)
            {
                for (i = 0; i < iRow; i++)
                {
                    Result.W[j] *= tempG.GArray[j, i];
                }
                // The exp/log form needs every row product to be positive.
                Result.W[j] = (System.Math.Exp(System.Math.Log(Result.W[j]) / (iRow * 1.0)));
            }

            ua = 0;
            for (i = 0; i < iRow; i++)
                ua += Result.W[i];

            for (i = 0; i < iRow; i++)
            {
                Result.W[i] /= ua;
            }

            Result.max = 0;
            // The eigenvalue is the mean over rows of (A times W)[j] / W[j]; in the example each
            // row gives 2, so max is 2.
            for (j = 0; j < iRow; j++)
            {
                for (i = 0; i < iRow; i++)
                    Result.max += tempG.GArray[j, i] * Result.W[i] / Result.W[j];
            }
            Result.max /= (iRow * 1.0);

            Result.CI = (Result.max - iRow * 1.0) / (iRow - 1);
            Result.RI = valueRI[iRow - 1];

            if (Result.RI != 0.0 && Result.CI / Result.RI != 0.0)
            {
                Result.CR = Result.CI / Result.RI;
            }
            else
            {
                Result.CR = eps;
            }

            Result.n = tempG.n;
            return Result;
        }



        /// <summary>
        /// Column-normalisation method: each column is divided by its sum, the normalised rows are
        /// summed, and those sums are scaled to total 1. The size comes from tempG.m; iRow and
        /// iColumn only size the work arrays.
        /// </summary>
        public TProperty SumMethod2(TGrid tempG, int iRow, int iColumn)
        {
            int i, j;
            double[,] T = new double[iRow, iColumn];
            double Max, ra;
            double ua, ub, uc;

            TProperty Result = new TProperty();
            Result.W = new double[iRow];

            double[] SumColumn = new double[iRow];
            double[] a = new double[iColumn];

            for (j = 0; j < tempG.m; j++)
            {
                SumColumn[j] = 0;
                for (i = 0; i < tempG.m; i++)
                    SumColumn[j] = SumColumn[j] + tempG.GArray[i, j];
                // For [[1, 3], [1/3, 1]] the column sums are 4/3 and 4, both normalised columns
                // become (0.75, 0.25), the row sums are 1.5 and 0.5, and the weights are 0.75 and
                // 0.25.
                for (i = 0; i < tempG.m; i++)
                    T[i, j] = tempG.GArray[i, j] / SumColumn[j];
            }

            for (i = 0; i < tempG.m; i++)
            {
                a[i] = 0;
                for (j = 0; j < tempG.m; j++)
                    a[i] = a[i] + T[i, j];
            }

            ua = 0;
            for (j = 0; j < tempG.m; j++)
                ua += a[j];

            for (i = 0; i < tempG.m; i++)
            {
                a[i] = a[i] / ua;
                Result.W[i] = a[i];
            }

            Max = 0;
            // As in SumMethod1, max is the mean over the rows of (A times a)[j] / a[j].
            for (j = 0; j < tempG.m; j++)
            {
                ua = 0;
                for (i = 0; i < tempG.m; i++)
                    ua += tempG.GArray[j, i] * a[i];
                ua /= a[j];
                Max += ua;
            }
            Max /= tempG.m;
            Result.max = Max;
            Result.CI = (Max - tempG.m) / (tempG.m - 1);
            Result.RI = valueRI[tempG.m - 1];

            if (Result.RI != 0.0 && Result.CI / Result.RI != 0.0)
            {
                Result.CR = Result.CI / Result.RI;
            }
            else
            {
                Result.CR = eps;
            }

            Result.n = tempG.n;

            return Result;
        }


        /// <summary>
        /// Same as SumMethod2 except that each column is divided by its first-row entry instead of
        /// its sum. For [[1, 3], [1/3, 1]] the columns are divided by 1 and 3, giving rows summing
        /// to 2 and 2/3 and again weights 0.75 and 0.25; a consistent matrix yields the same
        /// weights under either scaling.
        /// </summary>
        public TProperty SumMethod3(TGrid tempG, int iRow, int iColumn)
        {
            int i, j;
            double[,] T = new double[iRow, iColumn];

            double Max, ra;
            double ua, ub, uc;


            double[] SumColumn = new double[iRow];
            double[] a = new double[iColumn];

            TProperty Result = new TProperty();
            Result.W = new double[iRow];

            for (j = 0; j < tempG.m; j++)
            {
                // The first-row entry must be non-zero, since every entry of its column is divided
                // by it.
                SumColumn[j] = tempG.GArray[0, j];

                for (i = 0; i < tempG.m; i++) T[i, j] = tempG.GArray[i, j] / SumColumn[j];
            }

            for (i = 0; i < tempG.m; i++)
            {
                a[i] = 0;
                for (j = 0; j < tempG.m; j++) a[i] = a[i] + T[i, j];
            }

            ua = 0;
            for (j = 0; j < tempG.m; j++) ua += a[j];

            for (i = 0; i < tempG.m; i++)
            {
                a[i] = a[i] / ua;
                Result.W[i] = a[i];
            }

            Max = 0;
            for (j = 0; j < tempG.m; j++)
            {
                ua = 0;
                for (i = 0; i < tempG.m; i++)
                    ua += tempG.GArray[j, i] * a[i];
                ua /= a[j];
                Max += ua;
            }
            Max /= tempG.m;
            Result.max = Max;
            Result.CI = (Max - tempG.m) / (tempG.m - 1);
            Result.RI = valueRI[tempG.m - 1];

            if (Result.RI != 0.0 && Result.CI / Result.RI != 0.0)
            {
                Result.CR = Result.CI / Result.RI;
            }
            else
            {
                Result.CR = eps;
            }

            Result.n = tempG.n;
            return Result;
        }

        #endregion


    }
    #endregion--------------- end public class AhpMethod----------

}
