using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 残影: sits on a member's "Body" renderer. While openGhostTrail is set it takes a snapshot of the
/// body (mesh, world matrix, a copy of the body's material) every spawnInterval seconds, draws every snapshot
/// each frame with its alpha fading from 1 to 0 over ghostLifeTime, then drops it.
/// </summary>
public class AboutVFXGhostTrail : MonoBehaviour
{
    public bool openGhostTrail = false;
    private const float spawnInterval = 0.1f;
    private const float ghostLifeTime = 0.5f;
    private const string alphaProperty = "_Alpha";

    private readonly List<AboutVFXGhostItem> ghostList = new List<AboutVFXGhostItem>();
    private float spawnTimer;

    void LateUpdate()
    {
        if (openGhostTrail)
        {
            spawnTimer += Time.deltaTime;
            if (spawnTimer >= spawnInterval)
            {
                spawnTimer = 0f;
                Spawn();
            }
        }
        else
        {
            // The first snapshot comes at once when the trail is opened again.
            spawnTimer = spawnInterval;
        }

        for (int i = ghostList.Count - 1; i >= 0; i--)
        {
            AboutVFXGhostItem item = ghostList[i];
            item.Age += Time.deltaTime;
            item.FadeLerp = Mathf.Clamp01(item.Age / ghostLifeTime);
            item.Alpha = 1f - item.FadeLerp;
            if (item.Age >= ghostLifeTime)
            {
                Drop(item);
                ghostList.RemoveAt(i);
                continue;
            }
            item.Mat.SetFloat(alphaProperty, item.Alpha);
            Graphics.DrawMesh(item.Mesh, item.Matrix, item.Mat, gameObject.layer);
        }
    }

    private void Spawn()
    {
        Renderer body = GetComponent<Renderer>();
        if (body == null)
        {
            return;
        }
        Mesh mesh = null;
        SkinnedMeshRenderer skin = body as SkinnedMeshRenderer;
        if (skin != null)
        {
            // The skinned body is baked so the snapshot keeps the pose of this frame.
            mesh = new Mesh();
            skin.BakeMesh(mesh);
        }
        else
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            if (filter != null)
            {
                mesh = filter.sharedMesh;
            }
        }
        if (mesh == null)
        {
            return;
        }
        if (body.sharedMaterial == null)
        {
            return;
        }
        Material mat = new Material(body.sharedMaterial);
        mat.SetFloat(alphaProperty, 1f);
        ghostList.Add(new AboutVFXGhostItem(mesh, transform.localToWorldMatrix, mat));
    }

    private void Drop(AboutVFXGhostItem item)
    {
        Destroy(item.Mat);
        // Only baked meshes belong to the snapshot; a MeshFilter's shared mesh stays.
        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter == null || filter.sharedMesh != item.Mesh)
        {
            Destroy(item.Mesh);
        }
    }

    void OnDisable()
    {
        foreach (AboutVFXGhostItem item in ghostList)
        {
            Drop(item);
        }
        ghostList.Clear();
    }
}
