/*
 * Load modes: public loadResType codes 0 to 2 and internal loadType codes 0 to 2.
 */
using UnityEngine;

public enum loadResType
{
    editor,
    depend,
    ab
}
enum loadType
{
    abload, reload,editorload
}
