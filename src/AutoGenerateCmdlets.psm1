function Set-Property
{
    <#
    .Synopsis
        Sets the properties and event handlers of an object
    .Description
        Sets each property of the InputObject that a key of the Property dictionary names to
        that key's value, converted by PowerShell. A key On_<Event> adds its script blocks as
        handlers of the event <Event>. A property that already holds a list or a dictionary
        is filled with the items or entries of a value that is not of the property's own type.
        A key that names neither an event nor a property is passed over.
    .Example
        Set-Property -property $psBoundParameters -inputObject $Object
    #>
    param(
    [Parameter(Mandatory=$true)]
    [Collections.IDictionary]
    $Property,

    [Parameter(Mandatory=$true,ValueFromPipeline=$true)]
    $InputObject
    )

    process {
        foreach ($p in $Property.GetEnumerator()) {
            if ($p.Key -like 'On_*') {
                foreach ($handler in $p.Value) {
                    $InputObject."add_$($p.Key.Substring(3))"($handler)
                }
                continue
            }

            $prop = $InputObject.psobject.Properties[$p.Key]
            if (-not $prop) {
                continue
            }

            $current = $prop.Value
            $value = $p.Value
            $ownType = $value -is $prop.TypeNameOfValue
            if (-not $ownType -and $current -is [Collections.IDictionary]) {
                foreach ($entry in $value.GetEnumerator()) {
                    $current.Add($entry.Key, $entry.Value)
                }
            } elseif (-not $ownType -and $current -is [Collections.IList]) {
                foreach ($item in $value) {
                    $null = $current.Add($item)
                }
            } else {
                $prop.Value = $value
            }
        }
    }
}

function Out-Xaml
{
    <#
    .Synopsis
        Writes an object as XAML
    .Description
        Writes the XAML text of each object from the pipeline, made by WPF's XamlWriter.
        With -Flash, the object is first shown for a moment in a window that opens with it
        as its content and closes again.
    .Example
        New-DecimalAnimation -From 0 -To 1 | Out-Xaml
    #>
    param(
    [Parameter(Mandatory=$true,ValueFromPipeline=$true)]
    $InputObject,

    [switch]
    $Flash
    )

    process {
        if ($Flash) {
            $window = New-Object Windows.Window
            $window.Content = $InputObject
            $window.SizeToContent = 'WidthAndHeight'
            $window.add_ContentRendered({ $this.Close() })
            $null = $window.ShowDialog()
        }

        [Windows.Markup.XamlWriter]::Save($InputObject)
    }
}
