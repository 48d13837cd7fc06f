/*
 * Mines classification rules from categorical data with an ant-colony approach, holding all data
 * in ArrayLists of strings. Term names and their allowed values come from a form file, and
 * training cases and discovered rules come from comma-separated files. Pheromone tables are filled
 * with one uniform value derived from a file laid out like the form file. A rule is an ArrayList
 * with one entry per non-class term, either a chosen value string or -1 when the term is left out,
 * followed by a class value. GeneratedRule samples a rule, RulePruning shortens it,
 * UpdatePheromValues reinforces and rescales pheromone, and GetTrainingSetAfterRemoval drops the
 * cases the rule covers.
 */
using System;
using System.IO;
using System.Collections;
using MapPlatform;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.DataSourcesFile;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace MapPlatform
{
    /// <summary>
    /// The Initialize methods fill the fields, but the mining methods in the second region take
    /// their lists as parameters and read no field except the shared random generator. Callers must
    /// therefore pass in the lists returned by the getters.
    /// </summary>
    class AcoMining
    {
        // Variables
        private int iTermNum;
        /// <summary>
        /// Parallel by index with arrTermValues, in file order. Name lookups elsewhere search this
        /// list for the entry equal to "Class".
        /// </summary>
        private ArrayList arrTermName;
        /// <summary>
        /// One inner ArrayList of raw value strings per term. Values are not trimmed, so every
        /// later comparison needs an exact text match.
        /// </summary>
        private ArrayList arrTermValues;
        /// <summary>
        /// Each case is an ArrayList of strings whose position k lines up with term k, with the
        /// class value in the last position.
        /// </summary>
        private ArrayList arrTrainingSet;
        private ArrayList arrDiscoveredRuleList;
        /// <summary>
        /// One inner list of doubles per non-class term, parallel by index with the matching row of
        /// arrTermValues.
        /// </summary>
        private ArrayList arrPheromValues;
        private double dblPheromone;
        /// <summary>
        /// Being static, every instance draws from this one generator rather than creating and
        /// seeding a new one per call.
        /// </summary>
        private static readonly Random ran = new Random();

        #region Getters
        /// <summary>
        /// Holds 0 until InitializeFormOfRule or InitializePheromValuesOfAllNodes has run.
        /// </summary>
        public int GetIntTermNum()
        {
            return iTermNum;
        }

        /// <summary>
        /// Holds 0 until InitializePheromValuesOfAllNodes has run.
        /// </summary>
        public double GetDoublePheromone()
        {
            return dblPheromone;
        }

        /// <summary>
        /// The first line is skipped and the second must parse as an integer, otherwise int.Parse
        /// throws FormatException. The third line is read and discarded, and every later non-blank
        /// line is read as "name:value,value,...". Only the text before the first colon and the
        /// text between the first and second colons is used. Both lists are replaced on each call.
        /// </summary>
        public void InitializeFormOfRule(StreamReader objReader)
        {
            string line = "";
            arrTermName = new ArrayList();
            arrTermValues = new ArrayList();

            line = objReader.ReadLine();
            line = objReader.ReadLine();
            iTermNum = int.Parse(line);

            // The loop reads the next line before it parses anything, so the content of this third
            // line never reaches either list.
            line = objReader.ReadLine();
            while (line != null)
            {
                line = objReader.ReadLine();
                if ((line != null) && (line.Trim() != ""))
                {
                    arrTermName.Add(line.Split(':')[0]);
                    String tempString = line.Split(':')[1];
                    // Example: "Colour:red,green,blue" adds "Colour" to the names and the list
                    // ["red","green","blue"] to the values.
                    int strCount = tempString.Split(',').GetLength(0);
                    ArrayList arrLocalStringData = new ArrayList();

                    for (int i = 0; i < strCount; i++)
                    {
                        arrLocalStringData.Add(tempString.Split(',')[i]);
                    }
                    arrTermValues.Add(arrLocalStringData);
                }
            }
        }

        /// <summary>
        /// Returns the live list and not a copy. It is null until InitializeFormOfRule runs.
        /// </summary>
        public ArrayList GetTermNamesForAllNodes()
        {
            return arrTermName;
        }

        public ArrayList GetTermValuesForAllNodes()
        {
            return arrTermValues;
        }

        /// <summary>
        /// Reads to the end of the stream with no header lines. Each non-blank line becomes one
        /// case, its comma-separated fields kept as strings. The previous set is replaced only
        /// after the whole stream has been read.
        /// </summary>
        public void InitializeTrainingSet(StreamReader objTrainSetReader)
        {
            string strLineData = "";
            ArrayList arrLocalTrainingSet = new ArrayList();

            while (strLineData != null)
            {
                strLineData = objTrainSetReader.ReadLine();
                // The loop condition is checked only after the read, so this null test keeps the
                // end-of-stream read from being parsed. Blank or whitespace-only lines are
                // skipped.
                if ((strLineData != null) && (strLineData.Trim() != ""))
                {
                    String tempString = strLineData;
                    int strCount = tempString.Split(',').GetLength(0);
                    ArrayList arrLocalStringData = new ArrayList();
                    for (int i = 0; i < strCount; i++)
                    {
                        arrLocalStringData.Add(strLineData.Split(',')[i]);
                    }
                    arrLocalTrainingSet.Add(arrLocalStringData);
                }
            }
            this.arrTrainingSet = arrLocalTrainingSet;
        }


        /// <summary>
        /// Stores the caller's reference. GetTrainingSetAfterRemoval removes items from the list it
        /// is given, so anyone holding this list sees those removals.
        /// </summary>
        public void SetTrainingSet(ArrayList arrSet)
        {
            arrTrainingSet = arrSet;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it show up here.
        /// </summary>
        public ArrayList GetTrainingSet()
        {
            return arrTrainingSet;
        }

        public ArrayList GetDiscoveredRuleList()
        {
            return arrDiscoveredRuleList;
        }
        /// <summary>
        /// Uses the same parsing as InitializeTrainingSet. A left-out term read from the file is
        /// the string "-1", which every "-1" check in this class treats the same as the int -1.
        /// </summary>
        public void InitializeDiscoveredRuleList(StreamReader objDiscovRuleReader)
        {
            string strLineData = "";
            ArrayList arrLocalDiscovRule = new ArrayList();

            while (strLineData != null)
            {
                strLineData = objDiscovRuleReader.ReadLine();
                if ((strLineData != null) && (strLineData.Trim() != ""))
                {
                    String tempString = strLineData;
                    int strCount = tempString.Split(',').GetLength(0);
                    ArrayList arrLocalStringData = new ArrayList();
                    for (int i = 0; i < strCount; i++)
                    {
                        arrLocalStringData.Add(strLineData.Split(',')[i]);
                    }
                    arrLocalDiscovRule.Add(arrLocalStringData);
                }
            }
            arrDiscoveredRuleList = arrLocalDiscovRule;
        }

        public ArrayList GetPheromValuesOfAllNodes()
        {
            return arrPheromValues;
        }
        /// <summary>
        /// Expects the same layout as the form file (skipped line, term count, skipped line, then
        /// "name:values" rows) but keeps only the number of values per row.
        /// </summary>
        public void InitializePheromValuesOfAllNodes(StreamReader objPheromReader)
        {
            string strLineData = "";
            ArrayList arrLocalPherom = new ArrayList();
            strLineData = objPheromReader.ReadLine();
            // Read the number of terms
            strLineData = objPheromReader.ReadLine();
            iTermNum = int.Parse(strLineData);
            strLineData = objPheromReader.ReadLine();

            double strCount = 0;
            ArrayList arrStrCount = new ArrayList();
            while (strLineData != null)
            {
                strLineData = objPheromReader.ReadLine();
                if ((strLineData != null) && (strLineData.Trim() != ""))
                {
                    String tempString = strLineData.Split(':')[1];
                    int StrCountOfOneRow = tempString.Split(',').GetLength(0);

                    // Values of the Class row are left out of the total. arrStrCount still records
                    // a count for every row, Class included, in file order.
                    if (!strLineData.Split(':')[0].Equals("Class"))
                    {
                        strCount = strCount + StrCountOfOneRow;
                    }
                    arrStrCount.Add(StrCountOfOneRow);
                }
            }
            //Let us get the initialized pheromone
            dblPheromone = 1 / strCount;

            // Builds rows from the first iTermNum - 1 entries of arrStrCount, in file order. When
            // the Class row comes last and the count line equals the number of rows, this gives
            // one row per non-class term. With fewer counted rows, the indexing throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < iTermNum - 1; i++)
            {
                ArrayList arrLocalStringData = new ArrayList();
                for (int j = 0; j < int.Parse(arrStrCount[i].ToString()); j++)
                {
                    arrLocalStringData.Add(dblPheromone);
                }
                arrLocalPherom.Add(arrLocalStringData);
            }
            arrPheromValues = arrLocalPherom;
        }

        #endregion


        #region Main Functions
        /// <summary>
        /// Get training set after removal of all cases covered by the rule
        /// </summary>
        /// <param name="arrRule"></param>
        /// <param name="arrTrainingSet"></param>
        /// <returns></returns>
        public ArrayList GetTrainingSetAfterRemoval(ArrayList arrRule, ArrayList arrTrainingSet)
        {
            // Indexes are gathered first and removed only after the scan, so removals do not
            // disturb the loop over arrTrainingSet.
            ArrayList arrTemp = new ArrayList();//We need to remove the items for this
            // A case is covered when its class equals this last rule entry and every rule term not
            // equal to "-1" matches the case exactly. A rule whose terms are all -1 covers every
            // case of its class.
            String strClassValue = arrRule[arrRule.Count - 1].ToString();
            //For each case in the training set, find it if the case is precisely covered by the rule
            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                bool ifSameClassAndAttributesVal = true;

                ArrayList arrTrainingSetCase = GetTrainingSetCase(arrTrainingSet, i);
                // Cases of any other class are never removed, even when all their term values
                // match.
                if (arrTrainingSetCase[arrTrainingSetCase.Count - 1].ToString().Equals(strClassValue))
                {
                    for (int j = 0; j < arrTrainingSetCase.Count - 1; j++)//There is one class value at the end
                    {
                        if (!arrRule[j].ToString().Equals("-1"))//This node is not pruned
                        {
                            if (!(arrTrainingSetCase[j].ToString().Equals(arrRule[j].ToString())))
                            {
                                ifSameClassAndAttributesVal = false;
                            } 
                        }                      
                    }
                }
                else
                {
                    ifSameClassAndAttributesVal = false;     //Class value different               
                }
                if (ifSameClassAndAttributesVal)
                {
                    arrTemp.Add(i);
                }
            }

            // Removing in descending order keeps the remaining saved indexes valid. Removing index
            // 2 before index 5 would shift case 5 to position 4.
            for (int i = arrTemp.Count-1; i >= 0 ; i--)
            {
                arrTrainingSet.RemoveAt(int.Parse(arrTemp[i].ToString()));
            }
            // This is the same list instance that was passed in, now changed in place.
            return arrTrainingSet;            
        }
        /// <summary>
        /// In intensification, each pheromone entry whose value the rule chose (terms not -1)
        /// becomes tau*(1+Q), with Q from GetQualityOfTheRule. The sum of all pheromone is then
        /// taken after that increase. Every entry not chosen by the rule, including all entries of
        /// left-out terms, is divided by that sum, while the chosen entries keep their raised
        /// values. The inner lists are changed in place through SetPheromValue.
        /// </summary>
        public ArrayList UpdatePheromValues(ArrayList arrRule, ArrayList arrTrainingSet, ArrayList arrPheromValues, ArrayList arrTermValues)
        {
            #region Intensification
            for (int i = 0; i < arrRule.Count - 1; i++)  //No pheromone on classes
            {
                if (!arrRule[i].ToString().Equals("-1"))  //This term is not pruned
                {
                    ArrayList arrTermValue = GetTermValues(arrTermValues, i);
                    for (int j = 0; j < arrTermValue.Count; j++)
                    {
                        if (arrTermValue[j].ToString().Equals(arrRule[i].ToString()))
                        {
                            // Pheromone goes back and forth through ToString and double.Parse,
                            // both using the current culture, so reading and writing stay
                            // consistent with each other.
                            double dblPheromoneOrg = double.Parse(GetPheromValue(arrPheromValues,i,j));
                            // Computed again for each matched term. Neither the rule nor the
                            // training set changes inside this loop, so every call returns the
                            // same Q.
                            double dblQ = GetQualityOfTheRule(arrRule,arrTrainingSet);
                            //Set the pheromone value according to the quality of the rule
                            arrPheromValues = SetPheromValue(arrPheromValues,i,j,dblPheromoneOrg+dblPheromoneOrg*dblQ);
                        }
                    }

                }
            }
            #endregion //Intensification

            #region Evaporation
            //Compute the sum of all pheromone
            double dblSumOfPheromone = 0;
            // Walks one row per pheromone row but takes the value count from the matching
            // arrTermValues row. Every term row needs at least as many pheromone entries as it has
            // values.
            for (int i = 0; i < arrPheromValues.Count; i++)
            {
                ArrayList arrTermValue = GetTermValues(arrTermValues, i);
                for (int j = 0; j < arrTermValue.Count; j++)
                {
                    dblSumOfPheromone = dblSumOfPheromone + double.Parse(GetPheromValue(arrPheromValues,i,j));
                }
            }
            //Evaporation of the term
            for (int i = 0; i < arrPheromValues.Count; i++)
            {
                // arrRule has one entry per non-class term plus the class, so this index stays in
                // range while the pheromone rows number the non-class terms.
                if (!arrRule[i].ToString().Equals("-1"))
                {
                    ArrayList arrTermValue = GetTermValues(arrTermValues, i);
                    for (int j = 0; j < arrTermValue.Count; j++)
                    {
                        if (!arrTermValue[j].ToString().Equals(arrRule[i].ToString()))
                        {
                            // Example: a chosen value raised from 0.2 with Q 0.5 becomes 0.3. If
                            // the total is then 1.1, an unchosen entry of 0.2 becomes 0.2 / 1.1 ≈
                            // 0.182.
                            arrPheromValues = SetPheromValue(arrPheromValues, i, j,double.Parse(GetPheromValue(arrPheromValues,i,j))/dblSumOfPheromone);
                        }
                    }
                }
                else
                {
                    ArrayList arrTermValue = GetTermValues(arrTermValues, i);
                    for (int j = 0; j < arrTermValue.Count; j++)
                    {
                        arrPheromValues = SetPheromValue(arrPheromValues, i, j, double.Parse(GetPheromValue(arrPheromValues, i, j)) / dblSumOfPheromone);
                    }
                }                
            }
            #endregion //Evaporation

            return arrPheromValues;
        }
        
        /// <summary>
        /// Greedy pruning. Each pass tries removing each remaining term on a copy, gives the
        /// shortened rule the majority class of the cases it matches, and scores it. The best
        /// candidate replaces arrRule in place only when its score beats dblQ, the quality of the
        /// rule as passed in, which is computed once before the loop. Pruning stops when no
        /// candidate wins or only one term is left.
        /// </summary>
        public ArrayList RulePruning(ArrayList arrRule, ArrayList arrTrainingSet, ArrayList arrTermValues, ArrayList arrTermName)
        {
            //If there is at most one item in the rule
            if (GetNodeNumberOfRule(arrRule) <= 1)
            {
                // Rules with zero or one included term come back unchanged.
                return arrRule;
            }
            else
            {
                //Let us get the quality of the initial rule
                double dblQ = GetQualityOfTheRule(arrRule, arrTrainingSet);
                do
                {
                    int idx = -1;
                    String strMaxQClassValue = "";
                    // Starting at 0 means a candidate scoring 0 or NaN is never recorded. Since a
                    // rule's quality is a product of non-negative ratios, the test at the end of
                    // the pass then fails, and idx -1 is never used as an index.
                    double dblMaxQ = 0;
                    for (int i = 0; i < arrRule.Count-1; i++)//Class should not be counted
                    {                        
                        if (!arrRule[i].ToString().Equals("-1")) 
                        {
                            // Scoring a deep copy leaves arrRule untouched until a winner is
                            // chosen.
                            ArrayList arrRuleAfterRemovalOfOneTerm = RuleAfterRemoval(arrRule, i);
                            ArrayList arrClassCaseCount = new ArrayList();
                            for (int j = 0; j < GetTermValues(arrTermName, "Class", arrTermValues).Count; j++)//Initialize empty list
                            {
                                arrClassCaseCount.Add(0);
                            }

                            bool ifBelongsToSameClassWhenTermsValMatch = true;
                            for (int j = 0; j < arrTrainingSet.Count; j++)
                            {
                                // Unlike GetTrainingSetAfterRemoval, this match ignores the case's
                                // class, so the counts give the class spread of every case the
                                // shortened rule matches.
                                for (int k = 0; k < arrRuleAfterRemovalOfOneTerm.Count - 1; k++)
                                {
                                    if (!arrRuleAfterRemovalOfOneTerm[k].ToString().Equals("-1"))
                                    {
                                        // The case fields are strings loaded from text, so Equals
                                        // compares text. A case value held as any other type would
                                        // never match.
                                        if (!arrRuleAfterRemovalOfOneTerm[k].ToString().Equals(((ArrayList)arrTrainingSet[j])[k]))
                                        {
                                            ifBelongsToSameClassWhenTermsValMatch = false;
                                        }
                                    }
                                   
                                }
                                if (ifBelongsToSameClassWhenTermsValMatch)
                                {
                                    string strCurrentClassValue = GetTrainingSetCaseValue(arrTermName, "Class", arrTrainingSet, j);
                                    for (int k = 0; k < GetTermValues(arrTermName, "Class", arrTermValues).Count;k++ )
                                    {
                                        if (strCurrentClassValue.Equals(GetTermValue(arrTermName, "Class", arrTermValues, k)))
                                        {
                                            arrClassCaseCount[k] = int.Parse(arrClassCaseCount[k].ToString()) + 1;
                                        }
                                    }
                                }
                                // The flag is reset for each case. Without the reset, one mismatch
                                // would block every later case from being counted.
                                ifBelongsToSameClassWhenTermsValMatch = true;
                            }
                            String strMaxTrainingSetClassValue = "";
                            int iMaxNo = 0;
                            // The strict > keeps the earlier class on ties. Counts [4,7,7] pick
                            // index 1, and all-zero counts pick the first class value.
                            for (int j = 0; j < arrClassCaseCount.Count; j++)
                            {
                                if (j == 0)
                                {
                                    strMaxTrainingSetClassValue = GetTermValue(arrTermName, "Class", arrTermValues, j);
                                }
                                else if (int.Parse(arrClassCaseCount[j].ToString()) > int.Parse(arrClassCaseCount[iMaxNo].ToString()))
                                {
                                    strMaxTrainingSetClassValue = GetTermValue(arrTermName, "Class", arrTermValues, j);
                                    iMaxNo = j;
                                }
                            }
                            // The candidate is scored with the majority class, so removing a term
                            // can also change the rule's predicted class.
                            if (!strMaxTrainingSetClassValue.Equals(arrRuleAfterRemovalOfOneTerm[arrRuleAfterRemovalOfOneTerm.Count - 1]))
                            {
                                arrRuleAfterRemovalOfOneTerm[arrRuleAfterRemovalOfOneTerm.Count - 1] = strMaxTrainingSetClassValue;
                            }                            
                            double dblQNew = GetQualityOfTheRule(arrRuleAfterRemovalOfOneTerm, arrTrainingSet);
                            if (dblQNew > dblMaxQ)
                            {
                                dblMaxQ = dblQNew;
                                idx = i;                                                                
                                strMaxQClassValue = strMaxTrainingSetClassValue;
                            }
                        }                         
                    }
                    // dblQ is not updated after a prune, so each later pass still has to beat the
                    // original rule's quality.
                    if (dblMaxQ > dblQ)  //We prune one item
                    {
                        // Stored as the int -1. Later checks still treat it as left out because
                        // they compare ToString() with "-1". The rule takes the class it was scored
                        // with.
                        arrRule[idx] = -1;                        
                        arrRule[arrRule.Count - 1] = strMaxQClassValue;
                    }                    
                    else
                    {
                        break;
                    }
                } while (GetNodeNumberOfRule(arrRule) > 1);//Actually, we can even prune all the items but we want to keep rules meaningful

                return arrRule;
            }            
        }

        /// <summary>
        /// CloneObject makes a deep copy, so the caller's rule keeps its entry while the copy marks
        /// term iTermNo as the int -1.
        /// </summary>
        public ArrayList RuleAfterRemoval(ArrayList arrOriginalRule, int iTermNo)
        {
            ArrayList arrAfterRemoval = (ArrayList)CloneObject(arrOriginalRule);
            arrAfterRemoval[iTermNo] = -1;
            return arrAfterRemoval;
        }

        /// <summary>
        /// Makes four passes over the cases. iTP counts cases of the rule's class that match every
        /// included term, and iFP counts those that do not. iTN counts other-class cases that match
        /// every included term, and iFN counts those that do not. The result is iTP/(iTP+iFP) *
        /// iFN/(iTN+iFN): the share of the rule's class it covers times the share of other classes
        /// it leaves uncovered.
        /// </summary>
        public double GetQualityOfTheRule(ArrayList arrRule, ArrayList arrTrainingSet)
        {
            //Get true positive
            int iTP = 0;
            int iTN = 0;
            int iFP = 0;
            int iFN = 0;
            // The rule's last entry is its class value. All the matches below compare as text.
            string strClassName = arrRule[arrRule.Count - 1].ToString();

            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                bool ifSameClassAndAttributesVal = true;

                ArrayList arrTrainingSetCase = GetTrainingSetCase(arrTrainingSet, i);
                if (arrTrainingSetCase[arrTrainingSetCase.Count - 1].ToString().Equals(strClassName))
                {
                    for (int j = 0; j < arrTrainingSetCase.Count - 1; j++)//There is one class value at the end
                    {
                        if (!arrRule[j].ToString().Equals("-1"))//Not equal to -1, so this item is included in the rule
                        {
                            if (!(arrTrainingSetCase[j].ToString().Equals(arrRule[j].ToString())))
                            {
                                ifSameClassAndAttributesVal = false;
                            } 
                        }
                    }
                }
                else
                {
                    ifSameClassAndAttributesVal = false;
                }
                if (ifSameClassAndAttributesVal)
                {
                    iTP++;
                }
            }
            //Get true negative
            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                bool ifSameClassAndAttributesVal = true;

                ArrayList arrTrainingSetCase = GetTrainingSetCase(arrTrainingSet, i);
                if (!arrTrainingSetCase[arrTrainingSetCase.Count - 1].ToString().Equals(strClassName))
                {
                    for (int j = 0; j < arrTrainingSetCase.Count - 1; j++)//There is one class value at the end
                    {
                        if (!arrRule[j].ToString().Equals("-1"))
                        {
                            if (!(arrTrainingSetCase[j].ToString().Equals(arrRule[j].ToString())))
                            {
                                ifSameClassAndAttributesVal = false;
                            }
                        }
                    }
                }
                else
                {
                    ifSameClassAndAttributesVal = false;
                }
                if (ifSameClassAndAttributesVal)
                {
                    iTN++;
                }
            }

            //Get false positive
            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                bool ifSameClassAndAttributesVal = true;

                ArrayList arrTrainingSetCase = GetTrainingSetCase(arrTrainingSet, i);
                if (arrTrainingSetCase[arrTrainingSetCase.Count - 1].ToString().Equals(strClassName))
                {
                    for (int j = 0; j < arrTrainingSetCase.Count - 1; j++)//There is one class value at the end
                    {
                        if (!arrRule[j].ToString().Equals("-1"))
                        {
                            if (!(arrTrainingSetCase[j].ToString().Equals(arrRule[j].ToString())))
                            {
                                ifSameClassAndAttributesVal = false;
                            }
                        }
                    }
                }
                else
                {                
                }
                if (!ifSameClassAndAttributesVal)
                {
                    iFP++;
                }
            }

            //Get false negative
            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                bool ifSameClassAndAttributesVal = true;

                ArrayList arrTrainingSetCase = GetTrainingSetCase(arrTrainingSet, i);
                if (!arrTrainingSetCase[arrTrainingSetCase.Count - 1].ToString().Equals(strClassName))
                {
                    for (int j = 0; j < arrTrainingSetCase.Count - 1; j++)//There is one class value at the end
                    {
                        if (!arrRule[j].ToString().Equals("-1"))
                        {
                            if (!(arrTrainingSetCase[j].ToString().Equals(arrRule[j].ToString())))
                            {
                                ifSameClassAndAttributesVal = false;
                            }
                        }
                    }
                }
                else
                {
                }
                if (!ifSameClassAndAttributesVal)
                {
                    iFN++;
                }
            }
            // Example: 10 cases of the class with 6 covered gives 6/10. 20 other cases with 5
            // covered gives iFN 15 and iTN 5, so 15/20 and Q = 0.45. The double casts force
            // floating division. With no case of the rule's class the first ratio is 0/0 and Q
            // becomes NaN.
            double dblQ = (iTP / ((double)iTP + (double)iFP)) * (iFN / ((double)iTN + (double)iFN));
            return dblQ;
        }

        /// <summary>
        /// Walks every term but the last, so the class row is taken to be the final entry of
        /// arrTermValues. For each term it samples a value index. A drawn value is kept only if the
        /// rule built so far still matches at least intThreshold training cases, otherwise it
        /// becomes -1. The class is then the majority class among cases matched by the kept terms,
        /// appended last.
        /// </summary>
        public ArrayList GeneratedRule(ArrayList arrTermValues, ArrayList arrTermName, ArrayList arrTermProbabValues, ArrayList arrTrainingSet)
        {
            bool ifCoveredForCaseLearned = true;
            // We use a temporary list to store the newly generated rule
            ArrayList arrTemp = new ArrayList();
            //Minimum number of training cases a term must cover
            int intThreshold = 10;
            //This value is used to count the coverage of the rule
            int intCount = 0;

            for (int i = 0; i < arrTermValues.Count - 1; i++)//Let us do not include class TermNo
            {
                // GetRandomSelectedItemValueNo rewrites this term's row of arrTermProbabValues in
                // place into cumulative form, so the caller's table changes with each generated
                // rule.
                int currentTermValue = GetRandomSelectedItemValueNo(i, arrTermProbabValues);
                if (currentTermValue == -1)
                    arrTemp.Add(-1);
                else
                {
                    arrTemp.Add(GetTermValue(arrTermValues, i, currentTermValue));
                    // The coverage test checks only the entries added so far (0..i), so each kept
                    // term must hold up together with the earlier kept terms, not on its own.
                    for (int j = 0; j < arrTrainingSet.Count; j++)
                    {
                        //Let us test whether this rule is a good rule which can cover enough cases in the training set
                        for (int k = 0; k < arrTemp.Count; k++)
                        {
                            if (!arrTemp[k].ToString().Equals("-1"))
                            {
                                // The training fields are strings, so this compares text. The rule
                                // entry at position k lines up with field k of the case.
                                if (!arrTemp[k].ToString().Equals(GetTrainingSetCase(arrTrainingSet, j)[k]))
                                {
                                    ifCoveredForCaseLearned = false;
                                }
                            }                            
                        }
                        if (ifCoveredForCaseLearned == true)
                        {
                            intCount++;
                        }
                        ifCoveredForCaseLearned = true;
                    }                    
                    // Example: if the terms chosen so far together match 7 cases, 7 < 10 and this
                    // term is dropped.
                    if (intCount < intThreshold)
                    {
                        // Stored as the int -1. Later checks compare ToString() with "-1", so it
                        // counts as left out.
                        arrTemp[i] = -1;
                    }
                    // Reset so the next drawn term is counted from zero.
                    intCount = 0;
                }                
            }

            // Then we consider the class term
            // This atom will class value of the final rule
            // We need to compute the frequency of the class values following the combination above
            //------------------------------------Class value coding here-------------------------------------
            
            ArrayList arrClassCaseCount = new ArrayList();
            // Lookup by the name "Class". If no name matches, GetTermValues falls back to term 0.
            for (int j = 0; j < GetTermValues(arrTermName,"Class",arrTermValues).Count;j++ )//Initialize empty list
            {
                arrClassCaseCount.Add(0);
            }

            bool ifBelongsToSameClassWhenTermsValMatch=true;
            for (int i = 0; i < arrTrainingSet.Count;i++ )
            {
                // As in RulePruning, the case's class is ignored while matching, so the counts
                // give the class spread of every matched case.
                for (int k = 0; k < arrTemp.Count; k++)
                {
                    if (arrTemp[k].ToString() != "-1")
                    {
                        if (!arrTemp[k].ToString().Equals(GetTrainingSetCase(arrTrainingSet, i)[k]))
                        {
                            ifBelongsToSameClassWhenTermsValMatch = false;
                        }
                    }
                }
                if (ifBelongsToSameClassWhenTermsValMatch)
                {
                    string strCurrentClassValue = GetTrainingSetCaseValue(arrTermName, "Class", arrTrainingSet, i);
                    for (int m = 0; m < GetTermValues(arrTermName, "Class", arrTermValues).Count; m++)
                    {
                        if (GetTermValues(arrTermName, "Class", arrTermValues)[m].ToString().Equals(strCurrentClassValue))
                        {
                            arrClassCaseCount[m]= int.Parse(arrClassCaseCount[m].ToString()) + 1;
                        }
                    }                   
                }
                // Reset per case so one mismatch does not block the cases after it.
                ifBelongsToSameClassWhenTermsValMatch = true;
            }
            String strMaxTrainingSetClassValue = "";
            int iMaxNo = 0;
            // The strict > keeps the earlier class on ties. If no case matched at all, the first
            // class value is used.
            for (int i = 0; i < arrClassCaseCount.Count;i++ )
            {
                if (i == 0)
                {
                    strMaxTrainingSetClassValue = GetTermValue(arrTermName, "Class",arrTermValues,i);
                }
                else if (int.Parse(arrClassCaseCount[i].ToString()) > int.Parse(arrClassCaseCount[iMaxNo].ToString()))
                {
                    strMaxTrainingSetClassValue = GetTermValue(arrTermName, "Class",arrTermValues,i);
                    iMaxNo = i;
                }
            }
            arrTemp.Add(strMaxTrainingSetClassValue);
            //-------------------------------------------END---------------------------------------------------------
            
            return arrTemp;
        }

        /// <summary>
        /// Draws r from 0 to 0.9999 in steps of 0.0001 and normalises the term's row by its sum,
        /// overwriting it in place as a running total. It returns the first j with total[j-1] &lt;=
        /// r &lt; total[j]. Example: [2,1,1] has sum 4 and becomes [0.5,0.75,1.0], so r = 0.6
        /// returns 1. It returns -1 when the row is empty, when the sum is 0 (NaN bounds fail every
        /// test), or when rounding leaves r above the last total.
        /// </summary>
        public int GetRandomSelectedItemValueNo(int iTermNo,ArrayList arrTermProbabValues)
        {
            // Random.Next's upper bound is exclusive, so i runs from 0 to 9999.
            int i = ran.Next(0, 10000);
            double iRan = i / 10000.00;
            
            double sum = 0;
            
            for (int j = 0; j < GetTermProbabValues(arrTermProbabValues, iTermNo).Count; j++)
            {
                sum = sum + double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j].ToString());
            }
            // Get the normalized accumlated probability                       
            for (int j = 0; j < GetTermProbabValues(arrTermProbabValues, iTermNo).Count; j++)
            {
                if (j == 0)
                {
                    ArrayList arrTemp = GetTermProbabValues(arrTermProbabValues, iTermNo);
                    // arrTemp is the same object as the row, so each write changes the caller's
                    // table directly. Writing it back into arrTermProbabValues only stores the
                    // same reference again.
                    arrTemp[j] = double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j].ToString()) / sum;
                    arrTermProbabValues[iTermNo] = arrTemp;
                }
                else
                {
                    ArrayList arrTemp = GetTermProbabValues(arrTermProbabValues, iTermNo);
                    // Entry j-1 has already been replaced by its running total, so adding p[j]/sum
                    // keeps the totals cumulative.
                    arrTemp[j] = double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j - 1].ToString()) + double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j].ToString()) / sum;
                    arrTermProbabValues[iTermNo] = arrTemp;
                }

            }
            // Get the selected value
            for (int j = 0; j < GetTermProbabValues(arrTermProbabValues, iTermNo).Count; j++)
            {
                if (j == 0)
                {
                    if (iRan >= 0 & iRan < double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j].ToString()))
                    {
                        return j;                        
                    }
                }
                else
                {
                    if (iRan >= double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j - 1].ToString()) & 
                        iRan < double.Parse(GetTermProbabValues(arrTermProbabValues, iTermNo)[j].ToString()))
                    {
                        return j;                        
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the stored row itself, so writes to it change arrTermProbabValues.
        /// </summary>
        public ArrayList GetTermProbabValues(ArrayList arrTermProbabValues, int iTermNo)
        {
            return (ArrayList)arrTermProbabValues[iTermNo];
        }

        /// <summary>
        /// Computes eta*tau for (iTermNo, iValueNo) divided by the sum, over every term i in
        /// arrTermIfUsedByAnt, of flag_i times the sum of tau*eta over that term's values. Flags
        /// are parsed as integers and multiplied in, so 0 drops a term from the denominator. Each
        /// eta comes from GetHeristicFunc, which itself scans every term value, so one call costs
        /// roughly (values)^2 × classes × training cases. A zero denominator gives infinity or NaN,
        /// not an exception.
        /// </summary>
        public double GetProbabOfTerm(int iTermNo, int iValueNo, ArrayList arrTrainingSet,ArrayList arrTermName, ArrayList arrTermValues, ArrayList arrTermIfUsedByAnt, ArrayList arrPheromValues)
        {
            double dblHeristicFunc = GetHeristicFunc(iTermNo, iValueNo, arrTrainingSet, arrTermName,arrTermValues, arrTermIfUsedByAnt);
            int ifUsed = 0;
            double dblSum = 0;
            double dblDenomiPart2 = 0;
            for (int i = 0; i < arrTermIfUsedByAnt.Count; i++)
            {
                ifUsed = int.Parse(arrTermIfUsedByAnt[i].ToString());
                dblSum = 0;
                for (int j = 0; j < GetTermValues(arrTermValues, i).Count; j++)
                {
                    dblSum = dblSum + double.Parse(GetPheromValue(arrPheromValues,i,j)) * GetHeristicFunc(i, j, arrTrainingSet, arrTermName,arrTermValues, arrTermIfUsedByAnt);
                }
                dblDenomiPart2 = dblDenomiPart2 + ifUsed * dblSum;

            }
            double returnProb = (dblHeristicFunc * (double.Parse(GetPheromValue(arrPheromValues, iTermNo, iValueNo)))) / (dblDenomiPart2);
            return returnProb;
        }

        /// <summary>
        /// eta = (log2 k - H) / the sum, over flagged terms, of (log2 k - H) for each of their
        /// values, where k is the number of class values and H comes from GetEntropy. Example: with
        /// 2 classes log2 k is 1, so a value with H = 0.4 has numerator 0.6.
        /// </summary>
        public double GetHeristicFunc(int iTermNo, int iValueNo, ArrayList arrTrainingSet,ArrayList arrTermName,ArrayList arrTermValues, ArrayList arrTermIfUsedByAnt)
        {
            ArrayList arrClassValues = GetTermValues(arrTermName, "Class", arrTermValues);
            double dblEntropy = GetEntropy(iTermNo, iValueNo, arrTrainingSet,arrTermName,arrTermValues);
            int ifUsed = 0;
            double dblSum = 0;
            double dblDenominator = 0;
            for (int i = 0; i < arrTermIfUsedByAnt.Count; i++)
            {
                ifUsed = int.Parse(arrTermIfUsedByAnt[i].ToString());
                dblSum = 0;
                for (int j = 0; j < GetTermValues(arrTermValues, i).Count; j++)
                {
                    // Evaluated left to right as (dblSum + log2 k) - H, so the sum adds up (log2 k
                    // - H) once for each value.
                    dblSum = dblSum + System.Math.Log(arrClassValues.Count, 2) - GetEntropy(i, j, arrTrainingSet,arrTermName,arrTermValues);
                }
                dblDenominator = dblDenominator + ifUsed * (dblSum);

            }
            double returnDouble = (System.Math.Log(arrClassValues.Count, 2) - dblEntropy) / dblDenominator;
            return returnDouble;
        }

        /// <summary>
        /// Returns -Σ P·log2 P over the class values, with P from
        /// GetProbOfCertainClassCaseAndTermValue. Zero probabilities are skipped, which treats
        /// 0·log 0 as 0. When every P is 0 it returns log2 k. Example: P = 0.5 and 0.25 give
        /// 0.5·(-1) + 0.25·(-2) = -1, so the result is 1.
        /// </summary>
        public double GetEntropy(int iTermNo, int iValueNo, ArrayList arrTrainingSet,ArrayList arrTermName, ArrayList arrTermValues)
        {
            ArrayList arrClassValues = GetTermValues(arrTermName, "Class", arrTermValues);
            double dblEntropySum = 0;
            double dblProbCertainClassCaseAndTermValue = 0;
            bool bAnyChance = false;
            for (int j = 0; j < arrClassValues.Count; j++)
            {
                dblProbCertainClassCaseAndTermValue = GetProbOfCertainClassCaseAndTermValue(arrTrainingSet, arrClassValues[j].ToString(), arrTermValues, iTermNo, iValueNo);
                if (dblProbCertainClassCaseAndTermValue != 0)
                {
                    dblEntropySum = dblEntropySum + (System.Math.Log(dblProbCertainClassCaseAndTermValue, 2)) * dblProbCertainClassCaseAndTermValue;
                    bAnyChance = true;
                }
            }

            if (!bAnyChance)
            {
                return System.Math.Log(arrClassValues.Count, 2);
            }
            else if (dblEntropySum == 1)
            {
                return 0;
            }
            else
            {
                return -1 * dblEntropySum;
            }
        }

        /// <summary>
        /// A case belongs to the class when its last field equals strClassValue as text.
        /// </summary>
        public int GetCertainClassCasesNum(ArrayList arrTrainingSet, string strClassValue)
        {
            int iCount = 0;
            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                ArrayList arrTempString = (ArrayList)arrTrainingSet[i];
                if (arrTempString[arrTempString.Count - 1].ToString().Equals(strClassValue))
                {
                    iCount = iCount + 1;
                }
                else
                { 
                    //Do nothing here
                }
            }
            return iCount;
        }

        /// <summary>
        /// Returns the share of class-strClassValue cases whose term iTermNo has value iValueNo.
        /// Example: 8 cases of the class, 2 with the value, gives 0.25. When the class has no cases
        /// it returns 0 instead of dividing by zero.
        /// </summary>
        public double GetProbOfCertainClassCaseAndTermValue(ArrayList arrTrainingSet, string strClassValue, ArrayList arrTermValues, int iTermNo, int iValueNo)
        {
            int iCount = 0;
            ArrayList arrTempTermValues = (ArrayList)arrTermValues[iTermNo];
            for (int i = 0; i < arrTrainingSet.Count; i++)
            {
                ArrayList arrTempString = (ArrayList)arrTrainingSet[i];
                // The non-short-circuit & evaluates both comparisons for every case, so each case
                // needs at least iTermNo + 1 fields.
                if (arrTempString[arrTempString.Count - 1].ToString().Equals(strClassValue) & arrTempString[iTermNo].ToString().Equals(arrTempTermValues[iValueNo].ToString()))
                {
                    iCount = iCount + 1;
                }
            }
            double returnDouble;
            // Each call to GetCertainClassCasesNum makes a full pass over the training set, and it
            // is called twice here.
            if (GetCertainClassCasesNum(arrTrainingSet, strClassValue) != 0)
            {
                returnDouble = (double)iCount / (double)GetCertainClassCasesNum(arrTrainingSet, strClassValue);
            }
            else
            {
                returnDouble = 0;            
            }
            return returnDouble;
        }

        public ArrayList GetTrainingSetCase(ArrayList arrTrainingSet, int iCaseNo)
        {
            return (ArrayList)arrTrainingSet[iCaseNo];
        }

        /// <summary>
        /// Returns the field of case iCaseNo at the position of the first name equal to
        /// strTermName. If no name matches, position 0 is used without any error.
        /// </summary>
        public string GetTrainingSetCaseValue(ArrayList arrTermName,string strTermName, ArrayList arrTrainingSet, int iCaseNo)
        {
            int iTermNo = 0;
            for (int i = 0; i < arrTermName.Count; i++)
            {
                if (strTermName == arrTermName[i].ToString())
                {
                    iTermNo = i;
                    break;
                }
            }
            ArrayList arrTempTraining = (ArrayList)arrTrainingSet[iCaseNo];
            return arrTempTraining[iTermNo].ToString();  
        }

        /// <summary>
        /// Returns the stored row itself, not a copy.
        /// </summary>
        public ArrayList GetTermValues(ArrayList arrTermValues, int iTermNo)
        { 
            return (ArrayList)arrTermValues[iTermNo];	
        }

        /// <summary>
        /// Falls back to term 0 when no name equals strTermName, so a missing "Class" entry quietly
        /// yields the first term's values.
        /// </summary>
        public ArrayList GetTermValues(ArrayList arrTermName, string strTermName, ArrayList arrTermValues)
        {
            int iPos=0;
            for (int i = 0; i < arrTermName.Count;i++ )
            {
                if (strTermName == arrTermName[i].ToString())
                {
                    iPos = i;
                    break;
                }
            }
            return (ArrayList)arrTermValues[iPos];	
        }

        /// <summary>
        /// Converts with ToString, so a value stored as the int -1 comes back as "-1".
        /// </summary>
        public string GetTermValue(ArrayList arrTermValues, int iTermNo, int iValueNo)
        {
            ArrayList arrTemp = (ArrayList)arrTermValues[iTermNo];
            return arrTemp[iValueNo].ToString();	
        }

        /// <summary>
        /// Same name search as the other overload, with the same fallback to term 0 when no name
        /// matches.
        /// </summary>
        public string GetTermValue(ArrayList arrTermName, string strTermName, ArrayList arrTermValues ,int iValueNo)
        {
            int iPos = 0;
            for (int i = 0; i < arrTermName.Count; i++)
            {
                if (strTermName == arrTermName[i].ToString())
                {
                    iPos = i;
                    break;
                }
            }
            ArrayList arrTemp = (ArrayList)arrTermValues[iPos];
            return arrTemp[iValueNo].ToString();	
        }

        /// <summary>
        /// Returns text, and callers turn it back into a number with double.Parse.
        /// </summary>
        public string GetPheromValue(ArrayList arrPheromValues,int iTermNo,int iValueNo)
        {
            ArrayList arrTemp = (ArrayList)arrPheromValues[iTermNo];
            return arrTemp[iValueNo].ToString();	
        }

        /// <summary>
        /// Writes into the existing inner list. Putting the row back stores the same reference, and
        /// the returned list is the one passed in.
        /// </summary>
        public ArrayList SetPheromValue(ArrayList arrPheromValues, int iTermNo, int iValueNo, double dblValue)
        {
            ArrayList arrTemp = (ArrayList)arrPheromValues[iTermNo];
            arrTemp[iValueNo] = dblValue;

            arrPheromValues[iTermNo] = arrTemp;
            return arrPheromValues;
        }

        /// <summary>
        /// Skips the last entry, the class, and counts entries whose text is not "-1", so an int -1
        /// and the string "-1" both count as left out.
        /// </summary>
        public int GetNodeNumberOfRule(ArrayList arrRule)
        {
            int iCount = 0;
            for (int i = 0; i < arrRule.Count-1; i++)
            {
                if (arrRule[i].ToString() != "-1")
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// ArrayLists are copied recursively. Other ICloneable values except strings are cloned,
        /// while strings and all remaining objects, such as boxed ints, are returned as the same
        /// reference. Nested rows of a rule or table therefore end up as new lists.
        /// </summary>
        public static object CloneObject(object obj)
        {
            ArrayList list = obj as ArrayList;
            if (list != null)
            {
                ArrayList retval = new ArrayList(list.Count);
                foreach (object item in list)
                {
                    retval.Add(CloneObject(item));
                }
                return retval;
            }
            ICloneable cloneable = obj as ICloneable;
            if (cloneable != null && !(obj is string))
            {
                return cloneable.Clone();
            }
            return obj;
        }
        #endregion
    }
}
