/*
 * Rebuilds the ranking rows each time data is assigned. Populate hides the whole view by scaling
 * it to zero when no Firebase user is signed in. Otherwise it destroys every child of parent and
 * adds one RankingListViewItem for each entry, flagging the signed-in user's row and the last row.
 */
using Firebase.Auth;
using System.Collections.Generic;
using UnityEngine;

public class RankingListView : ListView {

    public GameObject itemPrefab;
    public Transform parent;
    private List<UserScoreData> _data;
    public List<UserScoreData> data {
        get {
            return _data;
        }
        set {
            _data = value;
            Populate();
        }
    }

    void Start() {
    }
    public void NotLoggedFallback() {
        transform.localScale = Vector3.zero;
    }
    public void Populate() {
        if (FirebaseAuth.DefaultInstance.CurrentUser == null) {
            NotLoggedFallback();
            return;
        }
        transform.localScale = Vector3.one;
        // With no parent assigned, the rows go under this object itself.
        if (parent == null) {
            parent = transform;
        }
        foreach (Transform go in parent) {
            Destroy(go.gameObject);
        }
        for (int i = 0; i < data.Count; i++) {
            var item = data[i];
            var go = Instantiate(itemPrefab).GetComponent<RankingListViewItem>();
            go.transform.SetParent(parent);
            go.transform.localScale = Vector3.one;
            go.userScore = item;
            go.selfPlayer = item.userId == FirebaseAuth.DefaultInstance.CurrentUser.UserId;
            // Only the final row gets isLast, which hides its separator. Every other row keeps
            // one.
            if (i == data.Count - 1) {
                go.isLast = true;
            }
        }
        
        
        Debug.Log("Ranking list populated");
    }
}
