/* Part of the msvcrt stand-in (msvcrt.c): operator new and delete under their Microsoft names. */
"??2@YAPAXI@Z" = msvcrt_new;
"??3@YAXPAX@Z" = msvcrt_delete;
