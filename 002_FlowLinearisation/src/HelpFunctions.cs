using System;


namespace FlowLinearisation
{
    public class HelpFunctions
    {
        /// <summary>
        /// Creates table with linerisation points for the control device
        /// Filters unrealistic values along the way
        /// </summary>
        /// <param name="dischargeTable"></param>
        /// <returns></returns>
        public static float[,] CreateLinPercentTable(double[,] dischargeTable)
        {
            // Length counts every cell, so halving it gives the row count of a two-column table:
            // 66 cells give 33 rows.
            int numberOfLinearisationPoints = dischargeTable.Length / 2;


            // Size 33 bedeutet an dieser Stelle 0..32
            float[,] linPercentTable = new float[numberOfLinearisationPoints, 2];

            // Span of the height column from first to last row; every middle row is divided by
            // this, so an all-equal column yields a zero span.
            double maxQ = dischargeTable[numberOfLinearisationPoints - 1, 0] - dischargeTable[0, 0];
            double maxV = dischargeTable[numberOfLinearisationPoints - 1, 1] - dischargeTable[0, 1];

            // The bound is fixed at 32 rather than the row count, so the table must have at least
            // 33 rows or the i + 1 comparison reads past its end.
            for (int i = 0; i < 32; i++)
            {
                // Only rows 0..31 are checked for negatives here; row 32 is covered only by the
                // ordering check against row 31.
                if (dischargeTable[i, 0] < 0 || dischargeTable[i, 1] < 0)
                {
                    throw new ArithmeticException("Werte aus Linearisierungstabelle kleiner als 0");
                }

                //Sobald noch in diesem Array (außerhalb test)
                if (i < 32) 
                {
                    //ckecken ob tabelle in diesem punkt überhaupt steigend ist
                    if (dischargeTable[i, 0] > dischargeTable[i + 1, 0] || dischargeTable[i, 1] > dischargeTable[i + 1, 1])
                    {
                        throw new ArithmeticException("Werte aus Linearisierungstabelle nicht monoton steigend");
                    }
                }
                
            }

            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                // Ends are pinned exactly to 0 and 100 so rounding in the float conversion cannot
                // leave the device curve short of its full range.
                if (i == 0)
                {
                    linPercentTable[i, 0] = 0.0f;
                    linPercentTable[i, 1] = 0.0f;
                }
                else if (i == numberOfLinearisationPoints -1)
                {
                    linPercentTable[i, 0] = 100f;
                    linPercentTable[i, 1] = 100f;
                }
                else
                {
                    // Example: with heights from 0 to 0.5, a row at 0.125 maps to 100 / 0.5 *
                    // 0.125 = 25 percent.
                    linPercentTable[i, 0] = (float)((100.0 / (maxQ)) * (dischargeTable[i, 0] - dischargeTable[0, 0]));

                    // A zero discharge maps to 0 percent directly instead of through the scaled
                    // formula.
                    if (dischargeTable[i, 1] != 0)
                    {
                        linPercentTable[i, 1] = (float)((100.0 / (maxV)) * (dischargeTable[i, 1] - dischargeTable[0, 1]));
                    }
                    else
                    {
                        linPercentTable[i, 1] = 0.0f;
                    }
                }
            }

            // validice Tabelle
            bool flag = true;
            // The table is rejected when no discharge in the source table is above zero, such as
            // when every discharge is 0.
            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                if (dischargeTable[i, 1] > 0.0)
                {
                    flag = false;
                }
            }

            // keine einzige Zeile mit einem positiven Wert
            if (flag)
            {
                throw new Exception("Die Linearisierungstabelle enthält nur Null-Werte!");
            }

            return linPercentTable;
        }
    }
}
