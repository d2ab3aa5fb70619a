/*
 * Wraps the native PrinterLib.dll for .NET. The private dllApi class declares its StdCall entry
 * points, and the public Api class has one instance method per entry point that passes its
 * arguments on and returns the library's integer result. Any exception raised while making a call,
 * such as a DLL or entry point that cannot be loaded, becomes Def.FUNCTION_UNSUPPORT (-6), so
 * callers get a status code instead of an exception. Def holds the status codes, and Api.GetError
 * turns a code into English text for display. Only PRNDecodeBarcode does more than forward a call:
 * it also turns the native character buffer into a string.
 */
using System;
using System.Runtime.InteropServices;
namespace Obbetia 
{
    /// <summary>
    /// Has no state or members of its own apart from the three nested classes.
    /// </summary>
    public class PrinterLibNet
    {
        /// <summary>
        /// Status codes returned by Api: 0 means success, the positive values are the ones defined
        /// for the driver, and the negative FUNCTION_UNSUPPORT is what the wrappers return
        /// themselves when a call throws. GetError has a message for each constant here.
        /// </summary>
        public class Def
        {
            /// <summary>プリンタ・ドライバの定義にない未定義のエラー番号</summary>
            public const int FUNCTION_UNSUPPORT = -6;

            /// <summary>正常終了</summary>
            public const int PRN_NORMAL = 0;
            /// <summary>プリンタが初期化されていない</summary>
            public const int PRN_NOTOPEN = 1;
            /// <summary>プリンタ・ドライバは他のアプリケーションで使用されているか存在しない</summary>
            public const int PRN_DRIVER_NOTEXIST = 2;
            /// <summary>既に使用されていて、二重に初期化されている</summary>
            public const int PRN_ALREADY_OPEN = 3;
            /// <summary>プリンタ・ドライバ内部の設定ファイルで指定したファイルが見つかかない</summary>
            public const int PRN_NOTFOUND = 4;
            /// <summary>プリンタ設定が初期化の時のままで、変更がありませんでした。</summary>
            public const int PRN_NOTCHANGE = 5;
            /// <summary>ファイルが存在しない</summary>
            public const int PRN_FILE_NOTEXIST = 6;
            /// <summary>指定されたファイルがＢＭＰファイルの形式ではない</summary>
            public const int PRN_FILEFORMAT_ERROR = 7;
            /// <summary>ファイルのオープンに失敗した</summary>
            public const int PRN_FILEOPEN_ERROR = 8;
            /// <summary>引数が不正</summary>
            public const int PRN_PARAMETER_ERROR = 9;
            /// <summary>プリンタのハードウエアが故障</summary>
            public const int PRN_HARDWARE_ERROR = 10;
            /// <summary>プラテンが開いています。</summary>
            public const int PRN_PLATEN_OPEN = 11;
            /// <summary>用紙がありません。</summary>
            public const int PRN_PAPER_END = 12;
            /// <summary>ＶＤＥＴＰが発生していました。</summary>
            public const int PRN_VDETP_OCCURRED = 13;
            /// <summary>印刷が中断されました。</summary>
            public const int PRN_SUSPEND_OCCURRED = 14;
            /// <summary>印字ヘッドのサーミスタ温度に異常がありました。</summary>
            public const int PRN_HEADTEMP_ERROR = 15;
            /// <summary>自動装着中です。</summary>
            public const int PRN_AUTOLOADING = 16;
            /// <summary>プリンタが紙送りキーにより、紙送りされているため、プリンタを使用することができません。</summary>
            public const int PRN_FEEDKEY_ERROR = 17;
            /// <summary>復号error</summary>
            public const int PRN_DECODE_ERROR = 19;
            /// <summary>未サポート</summary>
            public const int PRN_NOT_SUPPORTED = 20;
            /// <summary>スプラッシュカバーが開いている</summary>
            public const int PRN_COVER_CLOSE = 21;
        }
        /// <summary>
        /// Private, so code outside PrinterLibNet can reach the library only through Api and its
        /// catch blocks. No CharSet is given, so string arguments are marshaled as ANSI,
        /// NUL-terminated copies, and each ref int is passed as a pointer the library can write
        /// through.
        /// </summary>
        private class dllApi
        {
            /// <summary>
            /// P/Invoke binds PrinterLib.dll and the named entry point at the first call, not when
            /// the class loads. A missing DLL therefore shows up as an exception inside the
            /// matching Api wrapper.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNBarcodeOut(int dwCode, int dwHeight, int dwCheckDigit, int dwFont, int dwLeftMargin, int dwDirection, int dwLength, string szBarcodeData);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNBMPOut(string szFilename);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNCheckMarker();

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNClose();

            /// <summary>
            /// The char array is marked In and Out, so whatever the library writes into it is
            /// copied back to the managed array. dwDataLen is passed by reference, so the library
            /// can hand back a length.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNDecodeBarcode(ref int dwDataLen, [In, Out] char[] szBarcodeData);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNGetBarcodeType(ref int pdwBarcodeType);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNGetLastError();

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNGetPaperWidth(ref int pdwWidth);

            /// <summary>
            /// Seven ints passed by reference in a fixed order, which Api.PRNGetPrinterProperty
            /// forwards unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNGetPrinterProperty(ref int pdwPaperType, ref int pdwDepth, ref int pdwSpeed, ref int pdwAutoloading, ref int pdwAutolodingLength, ref int pdwPreHeat, ref int pdwPrintContinuation);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNGetStatus();

            /// <summary>
            /// Only a pointer to the array's first element reaches the library; the array's length
            /// is not passed.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNImageOut(int dwWidth, int dwHeight, int dwFeedLength, byte[] pbyImageData);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNInitializePrinter();

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNOpen();

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNPrintScreen();

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNPrintWindow(System.IntPtr hClientWindow);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNResetDecoder();

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNSetBarcodeType(int dwBarcodeType);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNSetPaperWidth(int dwWidth);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNSetPrinterProperty(int dwPaperType, int dwDepth, int dwSpeed, int dwAutoloading, int dwAutolodingLength, int dwPreHeat, int dwPrintContinuation);

            [System.Runtime.InteropServices.DllImport("PrinterLib.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern int PRNTextOut(int dwLength, string szTextData);
        }

        /// <summary>
        /// The methods are instance members and there are no instance fields, so every Api instance
        /// behaves the same. The constants and control strings are static and need no instance.
        /// </summary>
        public class Api
        {
            public const int FEED_LENGTH = 0;

            /// <summary>
            /// Three characters: ESC (0x1B), the letter Y, and the character with code 1. The
            /// string is built once, when Api is first initialized.
            /// </summary>
            public static string STR_INPUT_CHAR_ANK = (char)0x1B + "Y" + (char)0x01;
            /// <summary>
            /// A one-character string holding carriage return (0x0D).
            /// </summary>
            public static string CR = ((Char)0x0D).ToString();
            /// <summary>
            /// A one-character string holding the ASCII CAN control character (0x18).
            /// </summary>
            public static string CAN = ((char)0x18).ToString();


            /// <summary>バーコード印刷</summary>
            /// <param name="dwCode">[in] バーコードの種類</param>
            /// <param name="dwHeight">[in] ドット数で指定する高さ</param>
            /// <param name="dwCheckDigit">[in] チェックデジット</param>
            /// <param name="dwFont">[in] フォント番号</param>
            /// <param name="dwLeftMargin">[in] バーコードのデータを印刷する左運び量</param>
            /// <param name="dwDirection">[in] バーコードの印刷方向</param>
            /// <param name="dwLength">[in] バーコードのデータ長</param>
            /// <param name="szBarcodeData">[in] バーコードデータ</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNBarcodeOut(int dwCode, int dwHeight, int dwCheckDigit, int dwFont, int dwLeftMargin, int dwDirection, int dwLength, string szBarcodeData)
            {
                try
                {
                    // dwLength is forwarded as given and is not compared with
                    // szBarcodeData.Length; the string itself goes out as an ANSI copy.
                    return dllApi.PRNBarcodeOut(dwCode, dwHeight, dwCheckDigit, dwFont, dwLeftMargin, dwDirection, dwLength, szBarcodeData);
                }
                catch (Exception)
                {
                    // Every wrapper below uses the same catch pattern: any exception from the call
                    // becomes FUNCTION_UNSUPPORT instead of propagating.
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
               
            /// <summary>BMPファイルを印刷</summary>
            /// <param name="szFilename">[in] BMPファイル名</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNBMPOut(string szFilename)
            {
                try
                {
                    // The wrapper does not check the file before the call; any problem with it
                    // comes back only through the returned code.
                    return dllApi.PRNBMPOut(szFilename);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>マーカをチェックする</summary>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNCheckMarker()
            {
                try
                {
                    return dllApi.PRNCheckMarker();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>プリンタ制御終了</summary>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNClose()
            {
                try
                {
                    return dllApi.PRNClose();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>バーコード復号</summary>
            /// <param name="szBarcodeData">[out]復号されたデータを格納するバッファへのポインタ</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNDecodeBarcode(out string szBarcodeData)
            {
                // Holds either the library's result or -6 from the catch. It is returned, and it
                // also decides how the buffer becomes a string.
                int ret  = 0;
                // Starts at 0 and is passed by reference. After the call it holds whatever value
                // the library left in it; if the call throws, it is still 0.
                int len = 0;

                // Fixed 256-character buffer. A new char array is zero-filled, so every slot the
                // library does not write stays '\0'.
                char[]  data = new char[256];

                try
                {
                    ret = dllApi.PRNDecodeBarcode(ref len, data);
                }
                catch (Exception)
                {
                    // When the call throws before the library runs, len is still 0 and data is
                    // still all '\0', so the out string built below is 256 NUL characters.
                    ret = Def.FUNCTION_UNSUPPORT;
                }

                //char->stringの変換処理
                szBarcodeData = (ret == Def.PRN_NORMAL && len >= 0 && len <= data.Length) ? new string(data, 0, len) : new string(data);

                // szBarcodeData is assigned on every path, so the caller always receives a
                // non-null string along with the code.
                return ret;
            }

            /// <summary>バーコードに指定されているバーコードタイプを取得する</summary>
            /// <param name="pdwBarcodeType">[out]取得されたバーコードデータ種類へのポインタ</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNGetBarcodeType(ref int pdwBarcodeType)
            {
                try
                {
                    // pdwBarcodeType is a ref parameter, so the library writes straight into the
                    // caller's variable; C# requires that variable to be assigned before the call.
                    return dllApi.PRNGetBarcodeType(ref pdwBarcodeType);
                }
                catch
                {
                    // A bare catch traps every exception and gives the same -6 as the other
                    // wrappers.
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>最後に発生したエラーを取得する</summary>
            /// <returns>[RET] エラー番号 </returns>
            public int PRNGetLastError()
            {
                try
                {
                    // The value is an error number rather than a status. A call that throws still
                    // yields -6, which GetError reports as Unsupported error.
                    return dllApi.PRNGetLastError();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>紙幅の設定を取得する</summary>
            /// <param name="dwWidth">[out]用紙幅</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNGetPaperWidth(ref int dwWidth)
            {
                try
                {
                    // dwWidth is ref even though it is documented as output, so the caller must
                    // assign it before calling; the library can then overwrite it through the
                    // reference.
                    return dllApi.PRNGetPaperWidth(ref dwWidth);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>プリンタの設定を取得する</summary>
            /// <param name="pdwPaperType">[out]用紙の種類を格納するバッファへのポインタ</param>
            /// <param name="pdwDepth">[out]印字濃度を格納するバッファへのポインタ</param>
            /// <param name="pdwSpeed">[out]印字速度を格納するバッファへのポインタ</param>
            /// <param name="pdwAutoloading">[out]オートローディングを格納するバッファへのポインタ</param>
            /// <param name="pdwAutolodingLength">[out]オートローディング長を格納するバッファへのポインタ</param>
            /// <param name="pdwPreHeat">[out]プレヒートを格納するバッファへのポインタ</param>
            /// <param name="pdwPrintContinuation">[out]印刷途中の印字再開を格納するバッファへのポインタ</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNGetPrinterProperty(ref int pdwPaperType, ref int pdwDepth, ref int pdwSpeed, ref int pdwAutoloading, ref int pdwAutolodingLength, ref int pdwPreHeat, ref int pdwPrintContinuation)
            {
                try
                {
                    // All seven arguments go through in the native order. Because they are all ref
                    // int, swapping two still compiles without error and silently mixes up the
                    // settings.
                    return dllApi.PRNGetPrinterProperty(ref pdwPaperType, ref pdwDepth, ref pdwSpeed, ref pdwAutoloading, ref pdwAutolodingLength, ref pdwPreHeat, ref pdwPrintContinuation);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>ステータスを取得する</summary>
            /// <returns>[RET] ステータス </returns>
            public int PRNGetStatus()
            {
                try
                {
                    // A status of -6 can come either from the library or from the catch below;
                    // this wrapper gives no way to tell the two apart.
                    return dllApi.PRNGetStatus();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>RGBデータを印刷する</summary>
            /// <param name="dwWidth">[in] 横のドット数</param>
            /// <param name="dwHeight">[in] ドット数で指定する高さ</param>
            /// <param name="dwFeedLength">[in] 印刷物の送り出し長</param>
            /// <param name="pbyImageData">[in] RGBデータを格納しているバッファへのポインタ</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNImageOut(int dwWidth, int dwHeight, int dwFeedLength, byte[] pbyImageData)
            {
                try
                {
                    // Only a pointer is passed, so the caller must supply a buffer at least as
                    // large as the library reads for dwWidth by dwHeight pixels.
                    return dllApi.PRNImageOut(dwWidth, dwHeight, dwFeedLength, pbyImageData);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>プリンタの各モードを初期化する</summary>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNInitializePrinter()
            {
                try
                {
                    return dllApi.PRNInitializePrinter();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>プリンタ制御初期化</summary>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNOpen()
            {
                try
                {
                    return dllApi.PRNOpen();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>PRNPrintScreen</summary>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNPrintScreen()
            {
                try
                {
                    // Takes no arguments; what gets printed is decided inside the library.
                    return dllApi.PRNPrintScreen();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>PRNPrintWindow</summary>
            /// <param name="hClientWindow">[in] 印刷するウィンドウのハンドル</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNPrintWindow(IntPtr hClientWindow)
            {
                try
                {
                    // The handle is forwarded unchanged; IntPtr.Zero or a stale handle is not
                    // filtered out here.
                    return dllApi.PRNPrintWindow( hClientWindow);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>バーコードの復号状態をクリアする</summary>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNResetDecoder()
            {
                try
                {
                    return dllApi.PRNResetDecoder();
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>読み取るバーコードのタイプを設定する(複数組み合わせ可能)</summary>
            /// <param name="dwBarcodeType">[in]指定するバーコードデータ種類</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNSetBarcodeType(int dwBarcodeType)
            {
                try
                {
                    // The value is passed on without validation, and the bare catch again maps any
                    // exception to -6.
                    return dllApi.PRNSetBarcodeType(dwBarcodeType);
                }
                catch
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>紙幅を設定する</summary>
            /// <param name="dwWidth">[in] 用紙幅</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNSetPaperWidth(int dwWidth)
            {
                try
                {
                    // No range check is made here; the width is forwarded as given.
                    return dllApi.PRNSetPaperWidth(dwWidth);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>プリンタの各設定値を設定する</summary>
            /// <param name="dwPaperType">[in]印刷する用紙の種類</param>
            /// <param name="dwDepth">[in]印刷濃度</param>
            /// <param name="dwSpeed">[in]印刷速度</param>
            /// <param name="dwAutoloading">[in]オートローディング実行の有無</param>
            /// <param name="dwAutolodingLength">[in]オートローディング長</param>
            /// <param name="dwPreHeat">[in]プレヒート実行の有無</param>
            /// <param name="dwPrintContinuation">[in]印字再開機能実行の有無</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNSetPrinterProperty(int dwPaperType, int dwDepth, int dwSpeed, int dwAutoloading, int dwAutolodingLength, int dwPreHeat, int dwPrintContinuation)
            {
                try
                {
                    // Seven plain ints in the native order. A swapped argument still compiles, so
                    // keep the order aligned with dllApi.PRNSetPrinterProperty and
                    // PRNGetPrinterProperty.
                    return dllApi.PRNSetPrinterProperty(dwPaperType, dwDepth, dwSpeed, dwAutoloading, dwAutolodingLength, dwPreHeat, dwPrintContinuation);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }
 
            /// <summary>文字データを印刷する</summary>
            /// <param name="dwLength">[in]文字データ長</param>
            /// <param name="szTextData">[in] 漢字を含む文字データ格納する配列へのポインタ</param>
            /// <returns>[RET] 0 : 成功, それ以外 : エラー番号 </returns>
            public int PRNTextOut(int dwLength, string szTextData)
            {
                try
                {
                    // dwLength is forwarded as given, while the string goes out as an ANSI,
                    // NUL-terminated copy. For kanji or other non-ASCII text, the byte count can
                    // therefore differ from szTextData.Length.
                    return dllApi.PRNTextOut(dwLength, szTextData);
                }
                catch (Exception)
                {
                    return Def.FUNCTION_UNSUPPORT;
                }
            }

            /// <summary>
            /// Maps any int to English text for display, so a wrapper result or a PRNGetLastError
            /// value can be passed straight in. Codes with no case, such as 18 or 22, give Unknown
            /// error.
            /// </summary>
            public string GetError(int code)
            {
                // Each case returns directly, so no case falls through to the next.
                switch (code)
                {
                    // This is the wrappers' own -6, not a driver code.
                    case Def.FUNCTION_UNSUPPORT: return "Unsupported error.";
                    case Def.PRN_ALREADY_OPEN: return "Already open.";
                    case Def.PRN_AUTOLOADING: return "In mid-course of auto loading.";
                    case Def.PRN_COVER_CLOSE: return "Splash cover is not open.";
                    case Def.PRN_DECODE_ERROR: return "Decode Error.";
                    case Def.PRN_DRIVER_NOTEXIST: return "Printer driver already used by other application or it does not reside.";
                    case Def.PRN_FEEDKEY_ERROR: return "Printer cannot be used because feed key is used to feed paper on the printer.";
                    case Def.PRN_FILE_NOTEXIST: return "File not exists.";
                    case Def.PRN_FILEFORMAT_ERROR: return "File format error.";
                    case Def.PRN_FILEOPEN_ERROR: return "File open error.";
                    case Def.PRN_HARDWARE_ERROR: return "Printer hardware error.";
                    case Def.PRN_HEADTEMP_ERROR: return "Head temperature error.";
                    case Def.PRN_NORMAL: return "OK";
                    case Def.PRN_NOT_SUPPORTED: return "Not Supported.";
                    case Def.PRN_NOTCHANGE: return "Not change.";
                    case Def.PRN_NOTFOUND: return "Not found.";
                    case Def.PRN_NOTOPEN: return "Printer is not open.";
                    case Def.PRN_PAPER_END: return "No paper.";
                    case Def.PRN_PARAMETER_ERROR: return "Parameter error.";
                    case Def.PRN_PLATEN_OPEN: return "Platen is open.";
                    case Def.PRN_SUSPEND_OCCURRED: return "Printing suspended.";
                    case Def.PRN_VDETP_OCCURRED: return "VDETP has occurred.";
                }
                // Reached only for codes that match none of the cases.
                return "Unknown error.";
            }
        }
    }
}
