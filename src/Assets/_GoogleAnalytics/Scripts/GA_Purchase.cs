/*
 * Pairs one transaction with one item so GAB.f_Track_Purchase can send both.
 */
using UnityEngine;

public class GAB_Purchase
{
    public GAB_Transaction m_transaction;
    public GAB_Item m_item;

    public GAB_Purchase(GAB_Transaction _transaction, GAB_Item _item)
    {
        m_transaction = _transaction;
        m_item = _item;
    }
}
