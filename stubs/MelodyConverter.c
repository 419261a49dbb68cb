/* Stands in for MelodyConverter.dll: the real MDM and RBF encodings are not available here, so
   ffmpeg writes a mono WAV as MDM and raw unsigned 8-bit PCM as RBF. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int CheckSupportWavFile(const char *lpszWAVFile)
{
    char szHead[22] = "";
    FILE *pFile = fopen(lpszWAVFile, "rb");
    if (!pFile)
        return 0;
    fread(szHead, 1, 22, pFile);
    fclose(pFile);
    return !memcmp(szHead, "RIFF", 4) && !memcmp(szHead + 8, "WAVEfmt ", 8) && !memcmp(szHead + 20, "\1", 2);
}

static int Convert(const char *lpszIn, const char *lpszMDMFile, const char *lpszRBFFile, unsigned dwSampleRate)
{
    char szCmd[128];
    setenv("IN", lpszIn, 1);
    setenv("MDM", lpszMDMFile, 1);
    setenv("RBF", lpszRBFFile, 1);
    sprintf(szCmd, "ffmpeg -v error -y -i \"$IN\" -ac 1 -ar %1$u -f wav \"$MDM\" -ac 1 -ar %1$u -f u8 \"$RBF\"", dwSampleRate);
    return !system(szCmd);
}

#define CONVERT(NAME) extern __typeof(Convert) NAME __attribute__((alias("Convert")));
CONVERT(ConvertMP3ToMDMWithResample) CONVERT(ConvertWAVToMDMWithResample)
CONVERT(ConvertOGGToMDMWithResample) CONVERT(ConvertWMAToMDMWithResample)
