/* Stand-in for the game, whose runtime comes with the release's recompiler kit and can't be had.
   The ridgeracer.exe built from it writes the .app path it was given, the size and checksum of the
   translated code, and every XW_/RR_ variable of its environment to ridgeracer.log, then exits. */
#include <stdio.h>
#include <string.h>

extern unsigned long rr_code_size, rr_code_sum;
extern char **environ;

int main(int argc, char **argv)
{
    FILE *f = fopen("ridgeracer.log", "w");
    char **e;
    if (!f) return 1;
    fprintf(f, "app=%s\ncode_size=%lu\ncode_sum=%lu\n", argc > 1 ? argv[1] : "", rr_code_size, rr_code_sum);
    for (e = environ; *e; e++)
        if (!strncmp(*e, "XW_", 3) || !strncmp(*e, "RR_", 3)) fprintf(f, "%s\n", *e);
    return fclose(f) != 0;
}
