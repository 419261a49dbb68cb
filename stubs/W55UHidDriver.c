/* Stand-in for the W55U device and its HID driver. Device 0 is the file W55U_FLASH names:
   flash info, BP0, BP1 (16 bytes each), then the flash. */
#include <fcntl.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <unistd.h>

typedef unsigned char BYTE;
static int nFd;
static BYTE *pbyDev;
#define FLASH_SIZE ((unsigned *)pbyDev)[1]
#define BUFF_ARGS int nCommID, BYTE *lpbyBuff, unsigned dwBuffSize

int W55UOpen(int nIndex)
{
    if (nIndex || (nFd = open(getenv("W55U_FLASH") ?: "", O_RDWR | O_CREAT, 0644)) < 0)
        return -1;
    if (lseek(nFd, 0, SEEK_END) < 48)
        ftruncate(nFd, 48);
    pbyDev = mmap(0, 1L << 33, PROT_READ | PROT_WRITE, MAP_SHARED, nFd, 0);
    return nFd;
}

int W55UClose(int nCommID)
{
    munmap(pbyDev, 1L << 33);
    return close(nFd);
}

int W55USetFlashInfo(int nCommID, int nFlashType, unsigned dwFlashSize)
{
    if (ftruncate(nFd, 48L + dwFlashSize))
        return 0;
    *(int *)pbyDev = nFlashType;
    FLASH_SIZE = dwFlashSize;
    return 1;
}

int W55UInitFlash(int nCommID) { return FLASH_SIZE != 0; }

int W55UEraseBlock(int nCommID, unsigned dwStartBlock, unsigned dwBlockCount)
{
    return (0L + dwStartBlock + dwBlockCount) * 4096 <= FLASH_SIZE
        && memset(pbyDev + 48 + 4096L * dwStartBlock, 0xFF, 4096L * dwBlockCount);
}

#define COPY(NAME, AREA, SET) int NAME(BUFF_ARGS) \
    { memcpy(SET ? pbyDev + AREA : lpbyBuff, SET ? lpbyBuff : pbyDev + AREA, dwBuffSize < 16 ? dwBuffSize : 16); return 1; }
COPY(W55UGetFlashInfo, 0, 0) COPY(W55UGetBP0, 16, 0) COPY(W55USetBP0, 16, 1) COPY(W55UGetBP1, 32, 0) COPY(W55USetBP1, 32, 1)

#define TRANSFER(NAME, SET) int NAME(BUFF_ARGS, unsigned dwStartAddr, unsigned *pdwTraned) \
    { *pdwTraned = 0; return 0L + dwStartAddr + dwBuffSize <= FLASH_SIZE \
    && (memcpy(SET ? pbyDev + 48 + dwStartAddr : lpbyBuff, SET ? lpbyBuff : pbyDev + 48 + dwStartAddr, *pdwTraned = dwBuffSize), 1); }
TRANSFER(W55URead, 0) TRANSFER(W55UProgram, 1)
