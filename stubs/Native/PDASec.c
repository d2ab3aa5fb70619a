/* Stand-in for PDASec.dll. UCCToHumanRead does the GS1-128 conversion the callers show; the
   credentials (RandomizeDblString), device ids (GetIUD, GetIUDLic) and document signature
   (PrepareDocument) are plain values computed from the inputs with an FNV-1a hash: no key. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

static uint64_t fnv(uint64_t h, const void *data, size_t n)
{
    const unsigned char *p = data;
    if (h == 0) h = 14695981039346656037ULL;
    while (n--) { h ^= *p++; h *= 1099511628211ULL; }
    return h;
}

void RandomizeDblString(unsigned char *s1, unsigned char *s2, uint32_t lic, uint32_t *s1len)
{
    uint64_t h = fnv(0, &lic, sizeof lic);
    int i;
    *s1len = (uint32_t)snprintf((char *)s1, 33, "PDA%u", lic);
    for (i = 0; i < 20; i++) { s2[i] = (unsigned char)(h >> (8 * (i % 8))); if (i % 8 == 7) h = fnv(h, &h, sizeof h); }
}

void GetIUDLic(char *out, uint32_t appID, const char *lic)
{
    uint64_t h = fnv(0, &appID, sizeof appID);
    if (lic) h = fnv(h, lic, strlen(lic));
    snprintf(out, 13, "%012llX", (unsigned long long)(h & 0xFFFFFFFFFFFFULL));
}

void GetIUD(char *out, uint32_t appID)
{
    GetIUDLic(out, appID, NULL);
}

void PrepareDocument(const char *input, char *signOut, int *signSize, int *keyVer)
{
    uint64_t h = fnv(0, input, strlen(input));
    int i;
    for (i = 0; i < 5; i++, h = fnv(h, input, strlen(input)))
        sprintf(signOut + 16 * i, "%016llX", (unsigned long long)h);
    *signSize = 80;
    *keyVer = 1;
}

/* GS1-128: "]C1" symbology prefix, application identifiers (AI) and their data, variable-length
   fields ended by FNC1 (GS, 0x1D). Output "(AI)data..." in UTF-16 (the device's WCHAR).
   Weights and amounts (AI 31nn-36nn, 39nn, whose last digit gives the decimals) are shown under
   their first three digits with the decimal point in place, "(310)001.234", as the callers read
   them. Returns 0; 1 for data that is no GS1-128; 2 when the buffer is too small, with the size
   needed in *bufSz. */
#define GS 0x1D

static int aiLength(int two)
{
    if (two <= 22 || two == 30 || two == 37 || two >= 90) return 2;
    if ((two >= 31 && two <= 36) || two == 39 || (two >= 70 && two <= 89)) return 4;
    return 3;
}

/* Length of AI and data together for the AIs of fixed length, 0 for the others. */
static int fixedLength(int two)
{
    static const int len[][2] = { {0, 20}, {1, 16}, {2, 16}, {3, 16}, {4, 18}, {11, 8}, {12, 8}, {13, 8}, {14, 8},
        {15, 8}, {16, 8}, {17, 8}, {18, 8}, {19, 8}, {20, 4}, {31, 10}, {32, 10}, {33, 10}, {34, 10}, {35, 10},
        {36, 10}, {41, 16} };
    size_t i;
    for (i = 0; i < sizeof len / sizeof len[0]; i++) if (len[i][0] == two) return len[i][1];
    return 0;
}

static int isDigit(uint16_t c) { return c >= '0' && c <= '9'; }

int UCCToHumanRead(const uint16_t *s, uint16_t *buf, int *bufSz)
{
    char out[1024];
    int n = 0, i, len = 0, aiLen, dataLen, two, dec;
    while (len < 256 && s[len] != 0 && s[len] >= GS && s[len] < 0x7F) len++;
    i = len >= 3 && s[0] == ']' && s[1] == 'C' && s[2] == '1' ? 3 : 0;
    while (i < len) {
        if (s[i] == GS) { i++; continue; }
        if (i + 2 > len || !isDigit(s[i]) || !isDigit(s[i + 1])) return 1;
        two = (s[i] - '0') * 10 + (s[i + 1] - '0');
        aiLen = aiLength(two);
        if (fixedLength(two)) dataLen = fixedLength(two) - aiLen;
        else for (dataLen = 0; i + aiLen + dataLen < len && s[i + aiLen + dataLen] != GS; dataLen++);
        if (i + aiLen + dataLen > len || dataLen == 0) return 1;
        for (dec = 0; dec < aiLen; dec++) if (!isDigit(s[i + dec])) return 1;
        /* weights and amounts: AI 31nn-36nn, 39nn */
        dec = aiLen == 4 && ((two >= 31 && two <= 36) || two == 39);
        out[n++] = '(';
        for (two = 0; two < aiLen - dec; two++) out[n++] = (char)s[i + two];
        if (dec) dec = s[i + 3] - '0';
        if (dec > dataLen) return 1;
        out[n++] = ')';
        i += aiLen;
        for (two = 0; two < dataLen; two++) {
            if (dec && two == dataLen - dec) out[n++] = '.';
            out[n++] = (char)s[i + two];
        }
        i += dataLen;
    }
    if (n > *bufSz) { *bufSz = n; return 2; }
    for (i = 0; i < n; i++) buf[i] = (uint16_t)(unsigned char)out[i];
    if (n < *bufSz) buf[n] = 0;
    *bufSz = n;
    return 0;
}
