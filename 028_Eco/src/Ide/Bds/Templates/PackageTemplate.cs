namespace $NameSpace$
{
}
