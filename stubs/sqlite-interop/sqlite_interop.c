/* Stand-in for System.Data.SQLite's native SQLite.Interop library (not shipped for this
   platform): every *_interop entry point System.Data.SQLite 1.0.111 imports, over the system
   libsqlite3. The _interop variants hand string lengths back through their extra out-parameter. */
#include <sqlite3.h>
#include <string.h>

#define TXT(call) const char *p = (const char *)(call); *plen = p ? (int)strlen(p) : 0; return p
static int len16(const void *p) { const unsigned short *s = p; int n = 0; if (s) while (s[n]) n++; return n * 2; }
#define TXT16(call) const void *p = (call); *plen = len16(p); return p

const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *s, int i, int *plen) { TXT(sqlite3_bind_parameter_name(s, i)); }
const char *sqlite3_column_database_name_interop(sqlite3_stmt *s, int i, int *plen) { TXT(sqlite3_column_database_name(s, i)); }
const void *sqlite3_column_database_name16_interop(sqlite3_stmt *s, int i, int *plen) { TXT16(sqlite3_column_database_name16(s, i)); }
const char *sqlite3_column_decltype_interop(sqlite3_stmt *s, int i, int *plen) { TXT(sqlite3_column_decltype(s, i)); }
const void *sqlite3_column_decltype16_interop(sqlite3_stmt *s, int i, int *plen) { TXT16(sqlite3_column_decltype16(s, i)); }
const char *sqlite3_column_name_interop(sqlite3_stmt *s, int i, int *plen) { TXT(sqlite3_column_name(s, i)); }
const void *sqlite3_column_name16_interop(sqlite3_stmt *s, int i, int *plen) { TXT16(sqlite3_column_name16(s, i)); }
const char *sqlite3_column_origin_name_interop(sqlite3_stmt *s, int i, int *plen) { TXT(sqlite3_column_origin_name(s, i)); }
const void *sqlite3_column_origin_name16_interop(sqlite3_stmt *s, int i, int *plen) { TXT16(sqlite3_column_origin_name16(s, i)); }
const char *sqlite3_column_table_name_interop(sqlite3_stmt *s, int i, int *plen) { TXT(sqlite3_column_table_name(s, i)); }
const void *sqlite3_column_table_name16_interop(sqlite3_stmt *s, int i, int *plen) { TXT16(sqlite3_column_table_name16(s, i)); }
const char *sqlite3_errmsg_interop(sqlite3 *db, int *plen) { TXT(sqlite3_errmsg(db)); }

const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *s, int i, int *plen)
{ const unsigned char *p = sqlite3_column_text(s, i); *plen = sqlite3_column_bytes(s, i); return p; }
const void *sqlite3_column_text16_interop(sqlite3_stmt *s, int i, int *plen)
{ const void *p = sqlite3_column_text16(s, i); *plen = sqlite3_column_bytes16(s, i); return p; }
const unsigned char *sqlite3_value_text_interop(sqlite3_value *v, int *plen)
{ const unsigned char *p = sqlite3_value_text(v); *plen = sqlite3_value_bytes(v); return p; }
const void *sqlite3_value_text16_interop(sqlite3_value *v, int *plen)
{ const void *p = sqlite3_value_text16(v); *plen = sqlite3_value_bytes16(v); return p; }

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int n, sqlite3_stmt **ps, const char **tail, int *plen)
{ int rc = sqlite3_prepare_v2(db, sql, n, ps, tail); *plen = *tail ? (int)strlen(*tail) : 0; return rc; }

int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *zDb, const char *zTable, const char *zCol,
    const char **pzType, const char **pzColl, int *pNotNull, int *pPk, int *pAutoinc, int *pdtLen, int *pcsLen)
{
    int rc = sqlite3_table_column_metadata(db, zDb, zTable, zCol, pzType, pzColl, pNotNull, pPk, pAutoinc);
    *pdtLen = *pzType ? (int)strlen(*pzType) : 0;
    *pcsLen = *pzColl ? (int)strlen(*pzColl) : 0;
    return rc;
}

int sqlite3_malloc_size_interop(void *p) { return (int)sqlite3_msize(p); }
const char *interop_libversion(void) { return "1.0.111.0"; }
const char *interop_sourceid(void) { return sqlite3_sourceid(); }
int interop_compileoption_used(const char *name) { return sqlite3_compileoption_used(name); }
const char *interop_compileoption_get(int n) { return sqlite3_compileoption_get(n); }

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_finalize_interop(sqlite3_stmt *s) { return sqlite3_finalize(s); }
int sqlite3_reset_interop(sqlite3_stmt *s) { return sqlite3_reset(s); }
int sqlite3_backup_finish_interop(sqlite3_backup *b) { return sqlite3_backup_finish(b); }
int sqlite3_blob_close_interop(sqlite3_blob *b) { return sqlite3_blob_close(b); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }

int sqlite3_create_function_interop(sqlite3 *db, const char *name, int nArg, int eTextRep, void *user,
    void (*func)(sqlite3_context *, int, sqlite3_value **), void (*step)(sqlite3_context *, int, sqlite3_value **),
    void (*final)(sqlite3_context *), int needCollSeq)
{ return sqlite3_create_function(db, name, nArg, eTextRep, user, func, step, final); }

/* The EF6 provider's INSERT/UPDATE SQL checks last_rows_affected(). */
static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{ sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx))); }

int sqlite3_open_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **ppdb)
{
    int rc = sqlite3_open_v2(file, ppdb, flags, vfs);
    if (rc == SQLITE_OK)
        rc = sqlite3_create_function(*ppdb, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    return rc;
}

int sqlite3_open16_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **ppdb)
{
    int rc = sqlite3_open_interop(file, vfs, flags, extFuncs, ppdb);
    if (rc == SQLITE_OK)
        rc = sqlite3_exec(*ppdb, "PRAGMA encoding = 'UTF-16'", 0, 0, 0);
    return rc;
}

/* Need the library's private structures; reported as unsupported. */
const char *sqlite3_context_collseq_interop(sqlite3_context *ctx, int *type, int *enc, int *plen)
{ *type = *enc = *plen = 0; return 0; }
int sqlite3_context_collcompare_interop(sqlite3_context *ctx, const void *p1, int l1, const void *p2, int l2) { return 0; }
int sqlite3_cursor_rowid_interop(sqlite3_stmt *s, int cursor, sqlite3_int64 *rowid) { return SQLITE_ERROR; }
int sqlite3_index_column_info_interop(sqlite3 *db, const char *zDb, const char *zIndex, const char *zCol,
    int *sortOrder, int *onError, const char **pzColl, int *plen) { *plen = 0; return SQLITE_ERROR; }
int sqlite3_table_cursor_interop(sqlite3_stmt *s, int iDb, int root) { return -1; }
