/* Stand-in (README) for the three Windows Installer lookups of msi.dll that FormUninstallation calls.
 * It answers from a component table: the file named by DCDL_MSI_COMPONENTS, one component a line,
 * "component-code product-code path" separated by blanks (the path is the rest of the line).
 * Return codes are those that Windows documents. */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_COMPONENT 1607
#define ERROR_BAD_CONFIGURATION 1610
#define INSTALLSTATE_MOREDATA (-3)
#define INSTALLSTATE_INVALIDARG (-2)
#define INSTALLSTATE_UNKNOWN (-1)
#define INSTALLSTATE_ABSENT 2
#define INSTALLSTATE_LOCAL 3

/* Reads the table's line for the component (and the product, when given): 1 found, 0 not, -1 no table. */
static int lookup(const char *component, const char *product, char *productOut, char *path, size_t pathSize)
{
    char line[4096], componentCode[64];
    const char *tableName = getenv("DCDL_MSI_COMPONENTS");
    FILE *table = tableName == NULL ? NULL : fopen(tableName, "r");
    int found = 0, used = 0;
    if (table == NULL) return -1;
    while (!found && fgets(line, sizeof line, table) != NULL)
    {
        line[strcspn(line, "\r\n")] = '\0';
        if (sscanf(line, "%63s %63s %n", componentCode, productOut, &used) < 2) continue;
        found = strcasecmp(componentCode, component) == 0 && (product == NULL || strcasecmp(productOut, product) == 0);
        if (found) snprintf(path, pathSize, "%s", line + used);
    }
    fclose(table);
    return found;
}

/* Writes the code of the table's index-th component (0 first). */
unsigned int MsiEnumComponents(unsigned int index, char *componentBuffer)
{
    char line[4096], componentCode[64];
    const char *tableName = getenv("DCDL_MSI_COMPONENTS");
    FILE *table = tableName == NULL ? NULL : fopen(tableName, "r");
    unsigned int result = ERROR_NO_MORE_ITEMS;
    if (componentBuffer == NULL) return ERROR_INVALID_PARAMETER;
    if (table == NULL) return ERROR_BAD_CONFIGURATION;
    while (result != ERROR_SUCCESS && fgets(line, sizeof line, table) != NULL)
    {
        if (sscanf(line, "%63s", componentCode) == 1 && index-- == 0)
        {
            strcpy(componentBuffer, componentCode);
            result = ERROR_SUCCESS;
        }
    }
    fclose(table);
    if (result == ERROR_SUCCESS) errno = 0;
    return result;
}

unsigned int MsiGetProductCode(const char *component, char *productBuffer)
{
    char product[64], path[4096];
    if (component == NULL || productBuffer == NULL) return ERROR_INVALID_PARAMETER;
    switch (lookup(component, NULL, product, path, sizeof path))
    {
    case -1: return ERROR_BAD_CONFIGURATION;
    case 0: return ERROR_UNKNOWN_COMPONENT;
    }
    strcpy(productBuffer, product);
    errno = 0;
    return ERROR_SUCCESS;
}

/* Writes the component's path; pathLength goes in as the buffer's size and comes back as the
 * path's length, also when the buffer is too small. */
int MsiGetComponentPath(const char *product, const char *component, char *pathBuffer, unsigned int *pathLength)
{
    char productCode[64], path[4096];
    if (product == NULL || component == NULL) return INSTALLSTATE_INVALIDARG;
    if (lookup(component, product, productCode, path, sizeof path) != 1) return INSTALLSTATE_UNKNOWN;
    size_t length = strlen(path);
    if (pathBuffer != NULL && pathLength != NULL)
    {
        unsigned int size = *pathLength;
        *pathLength = (unsigned int)length;
        if (length >= size) return INSTALLSTATE_MOREDATA;
        strcpy(pathBuffer, path);
    }
    errno = 0;
    return access(path, F_OK) == 0 ? INSTALLSTATE_LOCAL : INSTALLSTATE_ABSENT;
}
