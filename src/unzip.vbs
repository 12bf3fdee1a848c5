' Extracts the archive named first into the folder named second, or into the archive's own folder
' when there is none. Run by Function.Unzip: cscript unzip.vbs "archive" ["folder"]
Option Explicit

Dim fso, shell, archive, dest, item
Set fso = CreateObject("Scripting.FileSystemObject")
Set shell = CreateObject("Shell.Application")

archive = fso.GetAbsolutePathName(WScript.Arguments(0))
If WScript.Arguments.Count > 1 Then
    dest = fso.GetAbsolutePathName(WScript.Arguments(1))
Else
    dest = fso.GetParentFolderName(archive)
End If
If Not fso.FolderExists(dest) Then fso.CreateFolder dest

' 4: no progress window, 16: yes to all. The copy runs on, so wait until each item is there.
shell.NameSpace(dest).CopyHere shell.NameSpace(archive).Items, 4 + 16
For Each item In shell.NameSpace(archive).Items
    Do Until fso.FileExists(dest & "\" & item.Name) Or fso.FolderExists(dest & "\" & item.Name)
        WScript.Sleep 100
    Loop
Next
