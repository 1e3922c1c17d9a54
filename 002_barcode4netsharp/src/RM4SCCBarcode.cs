namespace GARSALIX.Barcode4NET
{
    public class RM4SCCBarcode:HeightModulatedBarcode
    {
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
            checkSumMatrix = new char[][]{new char[]{'Z', 'U', 'V', 'W', 'X', 'Y'}, new char[]{'5', '0', '1', '2', '3', '4'}, new char[]{'B', '6', '7', '8', '9', 'A'}, new char[]{'H', 'C', 'D', 'E', 'F', 'G'}, new char[]{'N', 'I', 'J', 'K', 'L', 'M'}, new char[]{'T', 'O', 'P', 'Q', 'R', 'S'}}; 
            barcodeSymbols['0'] = new barcode4net_symbol00.barcode4net_symbol01('0', 257, new byte[]{0, 0, 2, 2}); 
            barcodeSymbols['1'] = new barcode4net_symbol00.barcode4net_symbol01('1', 258, new byte[]{0, 6, 3, 2}); 
            barcodeSymbols['2'] = new barcode4net_symbol00.barcode4net_symbol01('2', 259, new byte[]{0, 6, 2, 3}); 
            barcodeSymbols['3'] = new barcode4net_symbol00.barcode4net_symbol01('3', 260, new byte[]{6, 0, 3, 2}); 
            barcodeSymbols['4'] = new barcode4net_symbol00.barcode4net_symbol01('4', 261, new byte[]{6, 0, 2, 3}); 
            barcodeSymbols['5'] = new barcode4net_symbol00.barcode4net_symbol01('5', 256, new byte[]{6, 6, 3, 3}); 
            barcodeSymbols['6'] = new barcode4net_symbol00.barcode4net_symbol01('6', 513, new byte[]{0, 3, 6, 2}); 
            barcodeSymbols['7'] = new barcode4net_symbol00.barcode4net_symbol01('7', 514, new byte[]{0, 2, 0, 2}); 
            barcodeSymbols['8'] = new barcode4net_symbol00.barcode4net_symbol01('8', 515, new byte[]{0, 2, 6, 3}); 
            barcodeSymbols['9'] = new barcode4net_symbol00.barcode4net_symbol01('9', 516, new byte[]{6, 3, 0, 2}); 
            barcodeSymbols['A'] = new barcode4net_symbol00.barcode4net_symbol01('A', 517, new byte[]{6, 3, 6, 3}); 
            barcodeSymbols['B'] = new barcode4net_symbol00.barcode4net_symbol01('B', 512, new byte[]{6, 2, 0, 3}); 
            barcodeSymbols['C'] = new barcode4net_symbol00.barcode4net_symbol01('C', 769, new byte[]{0, 3, 2, 6}); 
            barcodeSymbols['D'] = new barcode4net_symbol00.barcode4net_symbol01('D', 770, new byte[]{0, 2, 3, 6}); 
            barcodeSymbols['E'] = new barcode4net_symbol00.barcode4net_symbol01('E', 771, new byte[]{0, 2, 2, 0}); 
            barcodeSymbols['F'] = new barcode4net_symbol00.barcode4net_symbol01('F', 772, new byte[]{6, 3, 3, 6}); 
            barcodeSymbols['G'] = new barcode4net_symbol00.barcode4net_symbol01('G', 773, new byte[]{6, 3, 2, 0}); 
            barcodeSymbols['H'] = new barcode4net_symbol00.barcode4net_symbol01('H', 768, new byte[]{6, 2, 3, 0}); 
            barcodeSymbols['I'] = new barcode4net_symbol00.barcode4net_symbol01('I', 1025, new byte[]{3, 0, 6, 2}); 
            barcodeSymbols['J'] = new barcode4net_symbol00.barcode4net_symbol01('J', 1026, new byte[]{3, 6, 0, 2}); 
            barcodeSymbols['K'] = new barcode4net_symbol00.barcode4net_symbol01('K', 1027, new byte[]{3, 6, 6, 3}); 
            barcodeSymbols['L'] = new barcode4net_symbol00.barcode4net_symbol01('L', 1028, new byte[]{2, 0, 0, 2}); 
            barcodeSymbols['M'] = new barcode4net_symbol00.barcode4net_symbol01('M', 1029, new byte[]{2, 0, 6, 3}); 
            barcodeSymbols['N'] = new barcode4net_symbol00.barcode4net_symbol01('N', 1024, new byte[]{2, 6, 0, 3}); 
            barcodeSymbols['O'] = new barcode4net_symbol00.barcode4net_symbol01('O', 1281, new byte[]{3, 0, 2, 6}); 
            barcodeSymbols['P'] = new barcode4net_symbol00.barcode4net_symbol01('P', 1282, new byte[]{3, 6, 3, 6}); 
            barcodeSymbols['Q'] = new barcode4net_symbol00.barcode4net_symbol01('Q', 1283, new byte[]{3, 6, 2, 0}); 
            barcodeSymbols['R'] = new barcode4net_symbol00.barcode4net_symbol01('R', 1284, new byte[]{2, 0, 3, 6}); 
            barcodeSymbols['S'] = new barcode4net_symbol00.barcode4net_symbol01('S', 1285, new byte[]{2, 0, 2, 0}); 
            barcodeSymbols['T'] = new barcode4net_symbol00.barcode4net_symbol01('T', 1280, new byte[]{2, 6, 3, 0}); 
            barcodeSymbols['U'] = new barcode4net_symbol00.barcode4net_symbol01('U', 1, new byte[]{3, 3, 6, 6}); 
            barcodeSymbols['V'] = new barcode4net_symbol00.barcode4net_symbol01('V', 2, new byte[]{3, 2, 0, 6}); 
            barcodeSymbols['W'] = new barcode4net_symbol00.barcode4net_symbol01('W', 3, new byte[]{3, 2, 6, 0}); 
            barcodeSymbols['X'] = new barcode4net_symbol00.barcode4net_symbol01('X', 4, new byte[]{2, 3, 0, 6}); 
            barcodeSymbols['Y'] = new barcode4net_symbol00.barcode4net_symbol01('Y', 5, new byte[]{2, 3, 6, 0}); 
            barcodeSymbols['Z'] = new barcode4net_symbol00.barcode4net_symbol01('Z', 0, new byte[]{2, 2, 0, 0}); 
            barcodeSymbols['('] = new barcode4net_symbol00.barcode4net_symbol01('(', 0, new byte[]{3}); 
            barcodeSymbols[')'] = new barcode4net_symbol00.barcode4net_symbol01(')', 0, new byte[]{2}); 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (data != null)
            {
                char[] result = new char[1]; 
                int row = 0; 
                int column = 0; 
                for (int i = 0; i < data.Length; i++)
                {
                    barcode4net_symbol00.barcode4net_symbol01 symbol = (barcode4net_symbol00.barcode4net_symbol01) barcodeSymbols[data[i]]; 
                    row += ((melrolin.barcode4net_symbol03)symbol).barcode4net_symbol01() >> 8 ; 
                    column += ((melrolin.barcode4net_symbol03)symbol).barcode4net_symbol01() & 0xff ; 
                }
                row %= 6; 
                column %= 6; 
                result[0] = checkSumMatrix[row][column]; 
                return result; 
            }
            return null; 
        }
    }
}
