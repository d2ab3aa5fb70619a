/* Stand-in for PrinterLib.dll, the driver of the handheld's built-in printer (001's
   Obbetia.PrinterLibNet). There is no such printer here: every call answers
   PRN_DRIVER_NOTEXIST (2), so PRNOpen fails and the callers pick another printer. */
#define PRN_DRIVER_NOTEXIST 2
#define NOPRINTER(f) int f() { return PRN_DRIVER_NOTEXIST; }

NOPRINTER(PRNBarcodeOut) NOPRINTER(PRNBMPOut) NOPRINTER(PRNCheckMarker) NOPRINTER(PRNClose)
NOPRINTER(PRNDecodeBarcode) NOPRINTER(PRNGetBarcodeType) NOPRINTER(PRNGetLastError)
NOPRINTER(PRNGetPaperWidth) NOPRINTER(PRNGetPrinterProperty) NOPRINTER(PRNGetStatus)
NOPRINTER(PRNImageOut) NOPRINTER(PRNInitializePrinter) NOPRINTER(PRNOpen) NOPRINTER(PRNPrintScreen)
NOPRINTER(PRNPrintWindow) NOPRINTER(PRNResetDecoder) NOPRINTER(PRNSetBarcodeType)
NOPRINTER(PRNSetPaperWidth) NOPRINTER(PRNSetPrinterProperty) NOPRINTER(PRNTextOut)
