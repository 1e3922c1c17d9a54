/*
 * Encodes digits and capital letters as height-modulated symbols between '(' and ')', and adds one
 * check character. Each character's CheckValue packs a row in its upper byte and a column in its
 * lower byte. GetCheckSumSymbols adds the rows and the columns separately, takes each total modulo
 * 6, and looks up the pair in checkSumMatrix.
 */
namespace GARSALIX.Barcode4NET
{
    public class RM4SCCBarcode:HeightModulatedBarcode
    {
        /// <summary>
        /// A six-by-six table indexed [row][column]. The cell at [r][c] holds the character whose
        /// CheckValue is r*256 + c; for example, [2][5] is 'A', with 517.
        /// </summary>
        private char[][] checkSumMatrix; 
        public RM4SCCBarcode()
        {
        }

        public RM4SCCBarcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize(); 
            startSymbol = '('; 
            stopSymbol = ')'; 
            enableCheckSum = true; 
            allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"; 
            // All 36 allowed characters appear exactly once in the matrix, so every row and column
            // pair from 0 to 5 maps to one allowed character.
            checkSumMatrix = new char[][]{new char[]{'Z', 'U', 'V', 'W', 'X', 'Y'}, new char[]{'5', '0', '1', '2', '3', '4'}, new char[]{'B', '6', '7', '8', '9', 'A'}, new char[]{'H', 'C', 'D', 'E', 'F', 'G'}, new char[]{'N', 'I', 'J', 'K', 'L', 'M'}, new char[]{'T', 'O', 'P', 'Q', 'R', 'S'}}; 
            // CheckValue packs row and column as row*256 + column; for example, '6' is 513, which
            // is row 2 and column 1.
            barcodeSymbols['0'] = new HeightModulatedSymbol('0', 257, new byte[]{0, 0, 2, 2}); 
            barcodeSymbols['1'] = new HeightModulatedSymbol('1', 258, new byte[]{0, 6, 3, 2}); 
            barcodeSymbols['2'] = new HeightModulatedSymbol('2', 259, new byte[]{0, 6, 2, 3}); 
            barcodeSymbols['3'] = new HeightModulatedSymbol('3', 260, new byte[]{6, 0, 3, 2}); 
            barcodeSymbols['4'] = new HeightModulatedSymbol('4', 261, new byte[]{6, 0, 2, 3}); 
            barcodeSymbols['5'] = new HeightModulatedSymbol('5', 256, new byte[]{6, 6, 3, 3}); 
            barcodeSymbols['6'] = new HeightModulatedSymbol('6', 513, new byte[]{0, 3, 6, 2}); 
            barcodeSymbols['7'] = new HeightModulatedSymbol('7', 514, new byte[]{0, 2, 0, 2}); 
            barcodeSymbols['8'] = new HeightModulatedSymbol('8', 515, new byte[]{0, 2, 6, 3}); 
            barcodeSymbols['9'] = new HeightModulatedSymbol('9', 516, new byte[]{6, 3, 0, 2}); 
            barcodeSymbols['A'] = new HeightModulatedSymbol('A', 517, new byte[]{6, 3, 6, 3}); 
            barcodeSymbols['B'] = new HeightModulatedSymbol('B', 512, new byte[]{6, 2, 0, 3}); 
            barcodeSymbols['C'] = new HeightModulatedSymbol('C', 769, new byte[]{0, 3, 2, 6}); 
            barcodeSymbols['D'] = new HeightModulatedSymbol('D', 770, new byte[]{0, 2, 3, 6}); 
            barcodeSymbols['E'] = new HeightModulatedSymbol('E', 771, new byte[]{0, 2, 2, 0}); 
            barcodeSymbols['F'] = new HeightModulatedSymbol('F', 772, new byte[]{6, 3, 3, 6}); 
            barcodeSymbols['G'] = new HeightModulatedSymbol('G', 773, new byte[]{6, 3, 2, 0}); 
            barcodeSymbols['H'] = new HeightModulatedSymbol('H', 768, new byte[]{6, 2, 3, 0}); 
            barcodeSymbols['I'] = new HeightModulatedSymbol('I', 1025, new byte[]{3, 0, 6, 2}); 
            barcodeSymbols['J'] = new HeightModulatedSymbol('J', 1026, new byte[]{3, 6, 0, 2}); 
            barcodeSymbols['K'] = new HeightModulatedSymbol('K', 1027, new byte[]{3, 6, 6, 3}); 
            barcodeSymbols['L'] = new HeightModulatedSymbol('L', 1028, new byte[]{2, 0, 0, 2}); 
            barcodeSymbols['M'] = new HeightModulatedSymbol('M', 1029, new byte[]{2, 0, 6, 3}); 
            barcodeSymbols['N'] = new HeightModulatedSymbol('N', 1024, new byte[]{2, 6, 0, 3}); 
            barcodeSymbols['O'] = new HeightModulatedSymbol('O', 1281, new byte[]{3, 0, 2, 6}); 
            barcodeSymbols['P'] = new HeightModulatedSymbol('P', 1282, new byte[]{3, 6, 3, 6}); 
            barcodeSymbols['Q'] = new HeightModulatedSymbol('Q', 1283, new byte[]{3, 6, 2, 0}); 
            barcodeSymbols['R'] = new HeightModulatedSymbol('R', 1284, new byte[]{2, 0, 3, 6}); 
            barcodeSymbols['S'] = new HeightModulatedSymbol('S', 1285, new byte[]{2, 0, 2, 0}); 
            barcodeSymbols['T'] = new HeightModulatedSymbol('T', 1280, new byte[]{2, 6, 3, 0}); 
            barcodeSymbols['U'] = new HeightModulatedSymbol('U', 1, new byte[]{3, 3, 6, 6}); 
            barcodeSymbols['V'] = new HeightModulatedSymbol('V', 2, new byte[]{3, 2, 0, 6}); 
            barcodeSymbols['W'] = new HeightModulatedSymbol('W', 3, new byte[]{3, 2, 6, 0}); 
            barcodeSymbols['X'] = new HeightModulatedSymbol('X', 4, new byte[]{2, 3, 0, 6}); 
            barcodeSymbols['Y'] = new HeightModulatedSymbol('Y', 5, new byte[]{2, 3, 6, 0}); 
            barcodeSymbols['Z'] = new HeightModulatedSymbol('Z', 0, new byte[]{2, 2, 0, 0}); 
            // '(' and ')' are not in allowedSymbols and carry a CheckValue of 0.
            barcodeSymbols['('] = new HeightModulatedSymbol('(', 0, new byte[]{3}); 
            barcodeSymbols[')'] = new HeightModulatedSymbol(')', 0, new byte[]{2}); 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (data != null)
            {
                char[] result = new char[1]; 
                int row = 0; 
                int column = 0; 
                // Rows and columns are summed over every data character. For "1B": '1' (258) adds
                // row 1 and column 2, and 'B' (512) adds row 2 and column 0. The totals are 3 and
                // 2, so the check is checkSumMatrix[3][2] = 'D'.
                for (int i = 0; i < data.Length; i++)
                {
                    HeightModulatedSymbol symbol = (HeightModulatedSymbol) barcodeSymbols[data[i]]; 
                    row += ((BarcodeSymbol)symbol).CheckValue >> 8 ; 
                    column += ((BarcodeSymbol)symbol).CheckValue & 0xff ; 
                }
                // Taking each total modulo 6 keeps both indexes inside the table, however long the
                // data is.
                row %= 6; 
                column %= 6; 
                result[0] = checkSumMatrix[row][column]; 
                return result; 
            }
            // Null data yields no check symbol.
            return null; 
        }
    }
}
